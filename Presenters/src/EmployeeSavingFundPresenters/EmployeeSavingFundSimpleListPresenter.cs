/*
 * Maps saving funds to generic catalog items with uppercased descriptions, sorted alphabetically.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs._Common;

namespace Presenters.EmployeeSavingFundPresenters;

public class EmployeeSavingFundSimpleListPresenter :
    IPresenter<IEnumerable<EmployeeSavingFund>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<EmployeeSavingFund> response)
    {
        // A null description stays null and sorts before any text; Content is replaced on each
        // call.
        Content = response
            .Select(t => new GenericCatalog()
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
            })
            .OrderBy(t => t.Description)
            .ToList();
    }

    public List<GenericCatalog> Content { get; private set; }
}
