/*
 * Marks an invoice cancelled: id, a required cancellation date, and the cancellation document's
 * name and path.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceMaster
{
    public class ClientInvoiceSetCanceledData
    {
        public int InvoiceId { get; set; }
        public DateTime CanceledDate { get; set; }
        public string? CanceledDocument { get; set; }
        public string? CanceledDocumentFilePath { get; set; }
    }
}
