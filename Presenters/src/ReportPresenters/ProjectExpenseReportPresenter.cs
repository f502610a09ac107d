/*
 * Summarises each project's expenses into one row per expense kind, summing client cost, estimated
 * and real supplier payment and fee in USD, and stamps each row with the project's overall
 * balance.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class ProjectExpenseReportPresenter : IPresenter<IEnumerable<Project>, List<ProjectExpenseReportDto>>
{
    public void Handle(IEnumerable<Project> response)
    {
        Content = [];

        foreach (var p in response)
        {
            var clientIncome = p.ClientLegalDocuments.Sum(x => x.SubTotalUsd);
            var clientLegalDocuments = p.Expenses.Sum(x => x.ClientCostUsd);
            // Balance is the billed subtotal minus the total client cost; for example, documents
            // of 1000 and 500 against client costs of 300 and 200 give 1000, repeated on every row
            // of the project.
            var clientBalance = clientIncome - clientLegalDocuments;
            
            // Ordering by ExpenseId first makes the groups appear by their earliest ExpenseId; a
            // project without expenses adds no rows.
            foreach (var expensesGroup in p.Expenses.OrderBy(x => x.ExpenseId).GroupBy(x => x.Expense))
            {
                var expenseRow = new ProjectExpenseReportDto
                {
                    ProjectName = p.ProjectName.ToUpper(),
                    ProjectRegion = p.Region?.Description?.ToUpper(),
                    ProjectBusinessUnit = p.TelnelorBusinessUnit?.Description?.ToUpper(),
                    Expense = expensesGroup.Key.Description.ToUpper(),
                    ClientCost = expensesGroup.Sum(x => x.ClientCostUsd),
                    EstimatedSupplierPayment = expensesGroup.Sum(x=> x.EstimatedSupplierPaymentUsd),
                    EstimatedFee = expensesGroup.Sum(x=> x.EstimatedFeeUsd),
                    RealSupplierPayment = expensesGroup.Sum(x=> x.RealSupplierPaymentUsd),
                    RealFee = expensesGroup.Sum(x => x.RealFeeUsd),
                    Balance = clientBalance
                };
                
                Content.Add(expenseRow);
            }
        }
    }
    
    public List<ProjectExpenseReportDto> Content { get; private set; }
}
