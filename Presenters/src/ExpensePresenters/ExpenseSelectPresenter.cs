/*
 * Maps one expense to a selection DTO, adding its global expense id, uppercased name and
 * OnlyForPSPM flag as IsSupplierExpense.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs.Expense;

namespace Presenters.ExpensePresenters;

public class ExpenseSelectPresenter : IPresenter<Expense, ExpenseSelect>
{
    public ExpenseSelect Content { get; private set; }

    public void Handle(Expense response)
    {
        // Needs response.GlobalExpense loaded, since a null one throws; Status keeps
        // GetDescription's casing.
        Content = new ExpenseSelect()
        {
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            IsSupplierExpense = response.GlobalExpense.OnlyForPSPM,
            GlobalExpenseName = response.GlobalExpense.Description?.ToUpper(),
            GlobalExpense = response.GlobalExpenseId,
            Status = response.Status.GetDescription()
        };
    }
}
