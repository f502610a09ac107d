/*
 * Create payload adding the InvoiceMasterId for the new section-two row.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section2
{
    public class FinancialReportSection2CreateData : FinancialReportSection2CommonEditableData
    {
        public int InvoiceMasterId { get; set; }
    }
}
