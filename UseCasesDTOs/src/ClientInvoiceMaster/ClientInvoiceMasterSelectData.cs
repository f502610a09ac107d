/*
 * Full invoice view for display and editing: the common editable fields plus resolved display text
 * for client, tax catalogues, currency, status and requester, the section-three markup, section
 * totals and the cancellation trail. It repeats the markup fields of ClientInvoiceFinancialReport
 * and the cancellation fields of ClientInvoiceShortView, though CanceledDate here is a DateTime?
 * where the short view uses a string.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceMasterSelectData : ClientInvoiceMasterCommonEditableData
    {
        public int Id { get; set; }
        public string? ClientBusiness { get; set; }
        public bool? PreviouslyWithCW { get; set; }
        public string? ClientRfc { get; set; }
        public string? ClientLegalAddress { get; set; }
        public int CountryId { get; set; }
        public string? SatPaymentType { get; set; }
        public string? SatPaymentMethod { get; set; }
        public string? SatCfdiUsage { get; set; }
        public string? CurrencyType { get; set; }
        public byte StatusId { get; set; }
        public string? Status { get; set; }
        public string? RequestedByEmployee { get; set; }
        public string? RequestedDate { get; set; }
        public decimal TotalDetails { get; set; }
        public string? TelnelorIssuer { get; set; }
        public decimal FinancialReportSection3MarkupValue { get; set; } = 0;
        public string? FinancialReportSection3MarkupDescription { get; set; }
        public decimal FinancialReportSection3MarkupAmount { get; set; }

        /// <summary>
        /// These totals are stored values; nothing in this type adds TotalSection1 and
        /// TotalSection2 into GrandTotal, so whoever fills the view sets all three.
        /// </summary>
        public decimal TotalSection1 { get; set; }
        public decimal TotalSection2 { get; set; }
        public decimal GrandTotal { get; set; }

        /// <summary>
        /// In this group every date except CanceledDate arrives as a preformatted string.
        /// </summary>
        public string? CancelRequestedDate { get; set; }
        public string? CancelClientRequest { get; set; }
        public string? CancelClientRequestFilePath { get; set; }
        public string? CanceledSupportEmailFile { get; set; }
        public string? CancelSupportEmailFilePath { get; set; }
        public DateTime? CanceledDate { get; set; }
        public string? CanceledDocument { get; set; }
        public string? CanceledDocumentFilePath { get; set; }
        public string? CanceledComments { get; set; }
    }
}
