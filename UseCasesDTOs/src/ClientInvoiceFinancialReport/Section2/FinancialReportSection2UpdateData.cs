/*
 * Update payload: section-two editable fields plus the row Id.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section2
{
    public class FinancialReportSection2UpdateData : FinancialReportSection2CommonEditableData
    {
        public int Id { get; set; }
    }
}
