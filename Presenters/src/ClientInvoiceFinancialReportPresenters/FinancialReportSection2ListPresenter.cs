/*
 * Lists the section 2 entries of a financial report with supplier and project names upper-cased
 * and each amount stated without the invoice's section 3 markup.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section2;

namespace Presenters.ClientInvoiceFinancialReportPresenters
{
    public class FinancialReportSection2ListPresenter : IPresenter<IEnumerable<FinancialReportSection2>, List<FinancialReportSection2ListItem>>
    {
        public List<FinancialReportSection2ListItem> Content { get; private set; }

        public void Handle(IEnumerable<FinancialReportSection2> response)
        {
            // Amount is divided by one plus the markup taken from the linked invoice master, so
            // 115 with a markup of 0.15 gives 100. Supplier, Project and InvoiceMaster must be
            // loaded.
            Content = response.Select(p => new FinancialReportSection2ListItem
            {
                Id = p.Id,
                SupplierName = p.Supplier.BusinessName.ToUpper(),
                Description = p.Description?.ToUpper(),
                Invoice = p.Invoice?.ToUpper(),
                InvoiceDate = p.InvoiceDate,
                ProjectName = p.Project.ProjectName.ToUpper(),
                Amount = p.Amount / (1 + p.InvoiceMaster.FinancialReportSection3MarkupValue)
            }).ToList();
        }
    }
}
