/*
 * Maps a ClientInvoiceMaster into a compact ClientInvoiceShortView, mostly as display strings.
 * Each date becomes day, abbreviated month and year in the es-US culture, upper-cased. A missing
 * date, invoice number, invoice file name or cancel comment becomes "-". Handle must run before
 * Content is read.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System.Globalization;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceShortViewPresenter : IPresenter<ClientInvoiceMaster, ClientInvoiceShortView>
    {
        public void Handle(ClientInvoiceMaster response)
        {
            // Only some fields fall back to "-". File paths, payment complement files, cancel
            // attachments and Comments stay null when absent. CancelRequestedDate shows "-" only
            // when CanceledInfo itself is missing, while CanceledDate also shows "-" when
            // CanceledInfo exists but has no cancel date. RequestedByEmployee is null-checked
            // here, so a missing employee yields null instead of an exception. Period is copied
            // raw, so "202403" stays "202403".
            Content = new ClientInvoiceShortView()
            {
                Id = response.Id,
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
                RequestedDate = response.RequestedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                InvoiceNumber = response.InvoiceNumber?.ToUpper() ?? "-",
                PdfFile = response.InvoicePdf ?? "-",
                InvoicePdfFilePath = response.InvoicePdfFilePath,
                XmlFile = response.InvoiceXml ?? "-",
                InvoiceXmlFilePath = response.InvoiceXmlFilePath,
                IssuedDate = response.IssuedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                Comments = response.Comments?.ToUpper(),
                SentToClientDate = response.SentToClientDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                PaymentDate = response.PaymentDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                PaymentComplementPdf = response.PaymentComplementPdf,
                PaymentComplementPdfFilePath = response.PaymentComplementPdfFilePath,
                PaymentComplementXml = response.PaymentComplementXml,
                PaymentComplementXmlFilePath = response.PaymentComplementXmlFilePath,
                CanceledDate = response.CanceledInfo?.CanceledDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                CanceledComments = response.CanceledInfo?.Comments?.ToUpper() ?? "-",
                CancelRequestedDate = response.CanceledInfo?.RequestedDate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                CancelClientRequest = response.CanceledInfo?.ClientRequest,
                CancelClientRequestFilePath = response.CanceledInfo?.ClientRequestFilePath,
                CancelSupportEmail = response.CanceledInfo?.SupportEmailFile,
                CancelSupportEmailFilePath = response.CanceledInfo?.SupportEmailFilePath,
                CanceledDocument = response.CanceledInfo?.CanceledDocument,
                CanceledDocumentFilePath = response.CanceledInfo?.CanceledDocumentFilePath,
                RequestedByEmployee = response.RequestedByEmployee?.FullName.ToUpper(),
                Period = response.Period,
            };
        }
        /// <summary>
        /// Null until Handle runs. Each call replaces it with a new view.
        /// </summary>
        public ClientInvoiceShortView Content { get; private set; }
    }
}
