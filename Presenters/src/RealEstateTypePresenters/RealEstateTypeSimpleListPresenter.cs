/*
 * Builds the real-estate type catalog as id and upper-cased description pairs, sorted by that
 * upper-cased text.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.RealEstateTypePresenters;

public class RealEstateTypeSimpleListPresenter : IPresenter<IEnumerable<RealEstateType>, List<GenericCatalog>>
{
    public List<GenericCatalog> Content { get; private set; }
    public void Handle(IEnumerable<RealEstateType> response)
    {
        // Description has no null check, so a null description throws before sorting.
        Content = response
            .Select(p => new GenericCatalog()
            {
                Id = p.Id,
                Description = p.Description.ToUpper()
            })
            .OrderBy(p => p.Description)
            .ToList();
    }
}
