/*
 * Maps one project expense record into an edit model, carrying both the display text and the
 * CurrencyTypeId and ExpenseId values that a form can preselect.
 */
using BELROREN.Domain.POCOEntities.Project;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectExpense;

namespace Presenters.ProjectExpensePresenters;

public class
    ProjectExpenseDetailSelectedPresenter : IPresenter<ProjectExpense, ProjectExpenseDetailSelect>
{
    public void Handle(ProjectExpense response)
    {
        // Expense and CurrencyType must be loaded, since only their Description and
        // ShortDescription are null-checked. ExpenseType is passed on as its byte value.
        Content = new ProjectExpenseDetailSelect
        {
            Id = response.Id,
            Expense = response.Expense.Description?.ToUpper(),
            RegisterDate = response.RegisterDate,
            CurrencyType = response.CurrencyType.ShortDescription?.ToUpper(),
            CurrencyTypeId = response.CurrencyTypeId,
            ExpenseId = response.ExpenseId,
            ClientCost = response.ClientCost,
            EstimatedSupplierPayment = response.EstimatedSupplierPayment,
            RealSupplierPayment = response.RealSupplierPayment,
            Notes = response.Notes?.ToUpper(),
            ExpenseTypeId = (byte)response.ExpenseType
        };
    }

    public ProjectExpenseDetailSelect Content { get; private set; }
}
