/*
 * Builds id and label catalog entries from regions, keeping the order of the incoming sequence.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.RegionPresenters;

public class RegionSimpleListPresenter : IPresenter<IEnumerable<Region>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<Region> response)
    {
        Content = response.Select(r => new GenericCatalog
        {
            Id = r.Id,
            Description = r.ShortDescription?.ToUpper() + " / " + r.Description?.ToUpper()
        }).ToList();
    }

    public List<GenericCatalog> Content { get; private set; }
}
