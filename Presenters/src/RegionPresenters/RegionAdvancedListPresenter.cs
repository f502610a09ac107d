/*
 * Projects regions into advanced-list rows with uppercased descriptions and the status enum shown
 * as its description text.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Region;

namespace Presenters.RegionPresenters;

public class RegionAdvancedListPresenter : IPresenter<IEnumerable<Region>, List<RegionAdvancedListItem>>
{
    public void Handle(IEnumerable<Region> response)
    {
        // Ordering runs after projection, so it compares the uppercased Description, and the
        // default string comparer puts rows whose Description is null first.
        Content = response.Select(t => new RegionAdvancedListItem
        {
            Id = t.Id,
            Description = t.Description?.ToUpper(),
            ShortDescription = t.ShortDescription.ToUpper(),
            Status = t.Status.GetDescription()
        }).OrderBy(p => p.Description).ToList();
    }

    public List<RegionAdvancedListItem> Content { get; private set; }
}
