/*
 * Display row for section one, with business unit and project as names instead of ids, an
 * accounting id string and a decimal amount.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section1
{
    public class FinancialReportSection1ListItem
    {
        public int Id { get; set; }
        public string? Description { get; set; }
        public string? BusinessUnitName { get; set; }
        public string? ProjectName { get; set; }
        public string? AccountingId { get; set; }
        public decimal Amount { get; set; }
    }
}
