/*
 * Select view of a section-one row: editable ids plus names, with Amount held as a string, unlike
 * the list row's decimal.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section1
{
    public class FinancialReportSection1SelectData : FinancialReportSection1CommonEditableData
    {
        public int Id { get; set; }
        public string? BusinessUnitName { get; set; }
        public string? ProjectName { get; set; }
        public string? Amount { get; set; }
    }
}
