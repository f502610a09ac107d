/*
 * Maps expenses to generic catalog items with uppercased descriptions, sorted alphabetically.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.ExpensePresenters;

public class ExpenseSimpleListPresenter : IPresenter<IEnumerable<Expense>, List<GenericCatalog>>
{
    public List<GenericCatalog> Content { get; private set; }

    public void Handle(IEnumerable<Expense> response)
    {
        // A null description stays null and sorts first; each call replaces Content.
        Content = response.Select(e => new GenericCatalog()
            {
                Id = e.Id,
                Description = e.Description?.ToUpper()
            })
            .OrderBy(e => e.Description)
            .ToList();
    }
}
