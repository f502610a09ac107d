/*
 * Flattens a ClientInvoiceMaster entity into a ClientInvoiceMasterSelectData object for display.
 * Handle fills Content in a single object initializer. Text is upper-cased, and each SAT catalog
 * entry becomes "KEY - DESCRIPTION". Dates use the es-US culture. The detail and section amounts
 * are summed, and only then is GrandTotal derived from the totals already stored on Content.
 * Content stays null until Handle runs, and each call replaces it.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace Presenters.ClientInvoicePresenters
{
    public class ClientInvoiceMasterSelectPresenter : IPresenter<ClientInvoiceMaster, ClientInvoiceMasterSelectData>
    {
        /// <summary>
        /// ClientName, ClientRfc, ClientLegalAddress, the three SAT catalogs, CurrencyType,
        /// RequestedByEmployee, Details, Section1 and Section2 are dereferenced without null
        /// checks, so they must be loaded before the call. An empty Details, Section1 or Section2
        /// sums to zero. The markup amount is the Section2 total times
        /// FinancialReportSection3MarkupValue: Section2 amounts of 100 and 50 with a markup value
        /// of 0.1 give 15.
        /// </summary>
        public void Handle(ClientInvoiceMaster response)
        {
            // Missing RequestedDate or CanceledInfo shows as "-", but InvoiceNumber, Comments and
            // TelnelorIssuer stay null when absent.
            Content = new ClientInvoiceMasterSelectData()
            {
                Id = response.Id,
                ClientBusinessId = response.ClientBusinessId,
                ClientBusiness = response.ClientName.ToUpper(),
                PreviouslyWithCW = response.ClientBusiness?.Client?.PreviouslyWithCW,
                ClientRfc = response.ClientRfc.ToUpper(),
                ClientLegalAddress = response.ClientLegalAddress.GetString().ToUpper(),
                CountryId = response.ClientLegalAddress.CountryId.GetValueOrDefault(),
                SatPaymentTypeId = response.SatPaymentTypeId,
                SatPaymentType = response.SatPaymentType.Key.ToUpper() + " - " + response.SatPaymentType.Description.ToUpper(),
                SatPaymentMethodId = response.SatPaymentMethodId,
                SatPaymentMethod = response.SatPaymentMethod.Key.ToUpper() + " - " + response.SatPaymentMethod.Description.ToUpper(),
                SatCfdiUsageId = response.SatCfdiUsageId,
                SatCfdiUsage = response.SatCfdiUsage.Key.ToUpper() + " - " + response.SatCfdiUsage.Description.ToUpper(),
                IvaRate = response.IvaRate,
                OtherTaxesRate = response.OtherTaxesRate,
                CurrencyTypeId = response.CurrencyTypeId,
                CurrencyType = response.CurrencyType.ShortDescription.ToUpper(),
                StatusId = (byte)response.Status,
                Status = response.Status.GetDescription(),
                RequestedByEmployee = response.RequestedByEmployee.FullName.ToUpper(),
                RequestedDate = response.RequestedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                InvoiceNumber = response.InvoiceNumber?.ToUpper(),
                InvoicePdf = response.InvoicePdf,
                InvoicePdfFilePath = response.InvoicePdfFilePath,
                InvoiceXml = response.InvoiceXml,
                InvoiceXmlFilePath = response.InvoiceXmlFilePath,
                IssuedDate = response.IssuedDate,
                SentToClientDate = response.SentToClientDate,
                PaymentDate = response.PaymentDate,
                PaymentComplementPdf = response.PaymentComplementPdf,
                PaymentComplementPdfFilePath = response.PaymentComplementPdfFilePath,
                PaymentComplementXml = response.PaymentComplementXml,
                PaymentComplementXmlFilePath = response.PaymentComplementXmlFilePath,
                FinancialReportSection3MarkupDescription = response.FinancialReportSection3MarkupDescription,
                FinancialReportSection3MarkupValue = response.FinancialReportSection3MarkupValue,
                FinancialReportSection3MarkupAmount = response.Section2.Sum(p => p.Amount) * response.FinancialReportSection3MarkupValue,
                Comments = response.Comments?.ToUpper(),
                CancelRequestedDate = response.CanceledInfo?.RequestedDate.ToString("dd MMM yyyy", new CultureInfo("es-US")).ToUpper() ?? "-",
                CancelClientRequest = response.CanceledInfo?.ClientRequest,
                CancelClientRequestFilePath = response.CanceledInfo?.ClientRequestFilePath,
                CanceledSupportEmailFile = response.CanceledInfo?.SupportEmailFile,
                CancelSupportEmailFilePath = response.CanceledInfo?.SupportEmailFilePath,
                CanceledDocument = response.CanceledInfo?.CanceledDocument,
                CanceledDocumentFilePath = response.CanceledInfo?.CanceledDocumentFilePath,
                CanceledComments = response.CanceledInfo?.Comments?.ToUpper(),
                CanceledDate = response.CanceledInfo?.CanceledDate,
                TotalDetails = response.Details.Sum(p => p.Subtotal),
                TotalSection1 = response.Section1.Sum(p => p.Amount),
                TotalSection2 = response.Section2.Sum(p => p.Amount),
                Period = response.Period,
                TelnelorIssuerId = response.TelnelorIssuerId,
                TelnelorIssuer = response.TelnelorIssuer?.Description.ToUpper(),
            };
            // This runs after the initializer because it reads totals that exist on Content only
            // once Content has been assigned. For example, Section1 200, Section2 150 and markup
            // 15 give 365. TotalDetails is not part of this sum.
            Content.GrandTotal = Content.TotalSection1 + Content.TotalSection2 + Content.FinancialReportSection3MarkupAmount;
        }
        /// <summary>
        /// Null before the first Handle call. Each later call replaces it with a new instance.
        /// </summary>
        public ClientInvoiceMasterSelectData Content { get; private set; }
    }
}
