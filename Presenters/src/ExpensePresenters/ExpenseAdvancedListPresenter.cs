/*
 * Maps expenses to list items in input order, uppercasing both the expense's and its global
 * expense's descriptions and adding the status description.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs.Expense;

namespace Presenters.ExpensePresenters;

public class ExpenseAdvancedListPresenter : IPresenter<IEnumerable<Expense>, List<ExpenseAdvancedListItem>>
{
    public List<ExpenseAdvancedListItem> Content { get; private set; }

    public void Handle(IEnumerable<Expense> response)
    {
        // GlobalExpense must be loaded, since a null one throws here; the status text is not
        // uppercased.
        Content = response.Select(e => new ExpenseAdvancedListItem()
        {
            Id = e.Id,
            Description = e.Description?.ToUpper(),
            IsSupplierExpense = e.GlobalExpense.OnlyForPSPM,
            GlobalExpenseName = e.GlobalExpense.Description?.ToUpper(),
            Status = e.Status.GetDescription()
        }).ToList();
    }
}
