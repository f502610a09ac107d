/*
 * Select view of a section-two row: editable ids plus supplier and project names, with Amount held
 * as a string.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section2
{
    public class FinancialReportSection2SelectData : FinancialReportSection2CommonEditableData
    {
        public int Id { get; set; }
        public string? SupplierName { get; set; }
        public string? ProjectName { get; set; }
        public string? Amount { get; set; }
    }
}
