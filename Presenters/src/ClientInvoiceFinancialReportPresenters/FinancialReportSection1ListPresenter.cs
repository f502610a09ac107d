/*
 * Turns Section1 entries into list rows, with the text fields upper-cased and the amount left
 * numeric.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace Presenters.ClientInvoiceFinancialReportPresenters;

public class FinancialReportSection1ListPresenter : IPresenter<IEnumerable<FinancialReportSection1>,
    List<FinancialReportSection1ListItem>>
{
    public List<FinancialReportSection1ListItem> Content { get; private set; }

    public void Handle(IEnumerable<FinancialReportSection1> response)
    {
        // ToList runs the projection at once. Each entry must have Description, BusinessUnitName
        // and a loaded Project with a ProjectName, because these are dereferenced without null
        // checks.
        Content = response.Select(p => new FinancialReportSection1ListItem
        {
            Id = p.Id,
            Description = p.Description.ToUpper(),
            BusinessUnitName = p.BusinessUnitName.ToUpper(),
            ProjectName = p.Project.ProjectName.ToUpper(),
            Amount = p.Amount
        }).ToList();
    }
}
