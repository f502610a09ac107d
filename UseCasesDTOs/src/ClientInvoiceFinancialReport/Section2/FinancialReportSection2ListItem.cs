/*
 * Display row for section two: invoice text and optional date, supplier and project as names, a
 * decimal amount and an accounting id string. It does not inherit the editable data, so it carries
 * no ids besides its own.
 */
using System;

namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section2
{
    public class FinancialReportSection2ListItem
    {
        public int Id { get; set; }
        public string? Description { get; set; }
        public string? Invoice { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string? SupplierName { get; set; }
        public string? ProjectName { get; set; }
        public decimal Amount { get; set; }
        public string? AccountingId { get; set; }
    }
}
