/*
 * Editable fields of a section-two financial report row: description, invoice text with an
 * optional date, and ids for supplier, project and client payment.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section2
{
    public class FinancialReportSection2CommonEditableData
    {
        public string? Description { get; set; }
        public string? Invoice { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int SupplierId { get; set; }
        public int ProjectId { get; set; }
        public int ClientPaymentId { get; set; }
    }
}
