/*
 * Create payload adding the InvoiceMasterId the section-one row belongs to.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section1
{
    public class FinancialReportSection1CreateData : FinancialReportSection1CommonEditableData
    {
        public int InvoiceMasterId { get; set; }
    }
}
