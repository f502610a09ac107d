/*
 * Builds a short view of the replacement invoice recorded in a canceled invoice's cancellation
 * info, including that replacement's own cancellation details. If the invoice has no cancellation
 * info or no replacement, the view is filled with placeholders instead of failing.
 */
using System.Globalization;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters;

public class ClientReInvoiceShortViewPresenter : IPresenter<ClientInvoiceMaster, ClientInvoiceShortView>
{
    public ClientInvoiceShortView Content { get; private set; }

    /// <summary>
    /// Every value is read through the null-conditional chain CanceledInfo?.ClientReInvoice, and
    /// the replacement's own CanceledInfo is read the same way. So a missing link anywhere yields
    /// null before any fallback applies.
    /// </summary>
    public void Handle(ClientInvoiceMaster response)
    {
        // Fallbacks when the chain is null: Id becomes the default value and StatusId becomes the
        // byte cast of the enum default. Displayed dates, invoice number, PDF and XML names, and
        // cancel comments become "-". File paths, Comments, Period and the cancel request
        // documents stay null. Dates are formatted as two-digit day, abbreviated month and
        // four-digit year using the es-US culture, then upper-cased. CancelRequestedDate is called
        // with plain ToString on RequestedDate, so the ?? "-" covers only a broken chain.
        // RequestedByEmployee's FullName is upper-cased only when the employee is present.
        Content = new ClientInvoiceShortView
        {
            Id = response.CanceledInfo?.ClientReInvoice?.Id ?? default,
            Status = response.CanceledInfo?.ClientReInvoice?.Status.GetDescription(),
            StatusId = (byte)(response.CanceledInfo?.ClientReInvoice?.Status ?? default),
            RequestedDate = response.CanceledInfo?.ClientReInvoice?.RequestedDate
                ?.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            InvoiceNumber = response.CanceledInfo?.ClientReInvoice?.InvoiceNumber?.ToUpper() ?? "-",
            PdfFile = response.CanceledInfo?.ClientReInvoice?.InvoicePdf ?? "-",
            InvoicePdfFilePath = response.CanceledInfo?.ClientReInvoice?.InvoicePdfFilePath,
            XmlFile = response.CanceledInfo?.ClientReInvoice?.InvoiceXml ?? "-",
            InvoiceXmlFilePath = response.CanceledInfo?.ClientReInvoice?.InvoiceXmlFilePath,
            IssuedDate = response.CanceledInfo?.ClientReInvoice?.IssuedDate
                ?.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            Comments = response.CanceledInfo?.ClientReInvoice?.Comments?.ToUpper(),
            SentToClientDate = response.CanceledInfo?.ClientReInvoice?.SentToClientDate
                ?.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            PaymentDate = response.CanceledInfo?.ClientReInvoice?.PaymentDate
                ?.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            PaymentComplementPdf = response.CanceledInfo?.ClientReInvoice?.PaymentComplementPdf,
            PaymentComplementPdfFilePath = response.CanceledInfo?.ClientReInvoice?.PaymentComplementPdfFilePath,
            PaymentComplementXml = response.CanceledInfo?.ClientReInvoice?.PaymentComplementXml,
            PaymentComplementXmlFilePath = response.CanceledInfo?.ClientReInvoice?.PaymentComplementXmlFilePath,
            CanceledDate = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.CanceledDate
                ?.ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            CanceledComments = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.Comments?.ToUpper() ?? "-",
            CancelRequestedDate = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.RequestedDate
                .ToString("dd MMM yyyy", new CultureInfo("es-US"))
                .ToUpper() ?? "-",
            CancelClientRequest = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.ClientRequest,
            CancelClientRequestFilePath = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.ClientRequestFilePath,
            CancelSupportEmail = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.SupportEmailFile,
            CancelSupportEmailFilePath = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.SupportEmailFilePath,
            CanceledDocument = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.CanceledDocument,
            CanceledDocumentFilePath = response.CanceledInfo?.ClientReInvoice?.CanceledInfo?.CanceledDocumentFilePath,
            Period = response.CanceledInfo?.ClientReInvoice?.Period,
            RequestedByEmployee = response.CanceledInfo?.ClientReInvoice?.RequestedByEmployee?.FullName.ToUpper()
        };
    }
}
