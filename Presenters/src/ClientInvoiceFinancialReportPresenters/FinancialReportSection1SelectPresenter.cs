/*
 * Maps one Section1 entry to the data used for showing or editing it. Names and descriptions are
 * upper-cased, and the amount is turned into display text.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceFinancialReport.Section1;

namespace Presenters.ClientInvoiceFinancialReportPresenters;

public class FinancialReportSection1SelectPresenter : IPresenter<FinancialReportSection1,
    FinancialReportSection1SelectData>
{
    public FinancialReportSection1SelectData Content { get; private set; }
    
    public void Handle(FinancialReportSection1 response)
    {
        // Amount uses the "C" currency format of the current culture, so the symbol and separators
        // depend on the thread culture. A null ClientPaymentId becomes the default value of its
        // type.
        Content = new FinancialReportSection1SelectData
        {
            Id = response.Id,
            Description = response.Description.ToUpper(),
            BusinessUnitId = response.BusinessUnitId,
            BusinessUnitName = response.BusinessUnitName.ToUpper(),
            ProjectId = response.ProjectId,
            ProjectName = response.Project.ProjectName.ToUpper(),
            Amount = $"{response.Amount:C}",
            ClientPaymentId = response.ClientPaymentId ?? default
        };
    }
}
