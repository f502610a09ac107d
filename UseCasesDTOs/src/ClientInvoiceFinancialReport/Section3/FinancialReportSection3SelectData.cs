/*
 * Section three of an invoice financial report: markup description, value and amount as decimals,
 * keyed by invoice id with its byte status.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section3
{
    public class FinancialReportSection3SelectData
    {
        public int ClientInvoiceId { get; set; }
        public string? MarkupDescription { get; set; }
        public decimal MarkupValue { get; set; }
        public decimal MarkupAmount { get; set; }
        public byte ClientInvoiceStatusId { get; set; }
    }
}
