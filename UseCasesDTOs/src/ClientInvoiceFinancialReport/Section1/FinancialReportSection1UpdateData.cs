/*
 * Update payload: section-one editable fields plus the row Id.
 */
namespace UseCasesDTOs.ClientInvoiceFinancialReport.Section1
{
    public class FinancialReportSection1UpdateData : FinancialReportSection1CommonEditableData
    {
        public int Id { get; set; }
    }
}
