/*
 * Compact, flat invoice view in which every date is a preformatted string, covering request,
 * status, issuance with its XML and PDF files, sending, payment complements, requester, period,
 * and the full cancellation trail.
 */
namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceShortView
    {
        public int Id { get; set; }
        public string? RequestedDate { get; set; }
        public string? Status { get; set; }
        public byte StatusId { get; set; }
        public string? InvoiceNumber { get; set; }
        public string? IssuedDate { get; set; }
        /// <summary>
        /// These four file fields are non-nullable but start as null!, so they hold null until the
        /// filler sets them; the remaining file fields are plainly nullable.
        /// </summary>
        public string XmlFile { get; set; } = null!;
        public string InvoiceXmlFilePath { get; set; } = null!;
        public string PdfFile { get; set; } = null!;
        public string InvoicePdfFilePath { get; set; } = null!;
        public string? SentToClientDate { get; set; }
        public string? PaymentDate { get; set; }
        public string? PaymentComplementPdf { get; set; }
        public string? PaymentComplementPdfFilePath { get; set; }
        public string? PaymentComplementXml { get; set; }
        public string? PaymentComplementXmlFilePath { get; set; }
        public string? Comments { get; set; }
        public string? RequestedByEmployee { get; set; }
        public string? Period { get; set; }

        /// <summary>
        /// Cancellation fields mirror those of ClientInvoiceMasterSelectData, with CanceledDate as
        /// a string here.
        /// </summary>
        public string? CancelRequestedDate { get; set; }
        public string? CancelClientRequest { get; set; }
        public string? CancelClientRequestFilePath { get; set; }
        public string? CancelSupportEmail { get; set; }
        public string? CancelSupportEmailFilePath { get; set; }
        public string? CanceledDate { get; set; }
        public string? CanceledDocument { get; set; }
        public string? CanceledDocumentFilePath { get; set; }
        public string? CanceledComments { get; set; }
    }
}
