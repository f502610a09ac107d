/*
 * Maps one region into the data for a single selected item, uppercasing both descriptions and
 * turning the status enum into its description text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.Region;

namespace Presenters.RegionPresenters;

public class RegionSelectPresenter : IPresenter<Region, RegionSelectData>
{
    public RegionSelectData Content { get; private set; }

    public void Handle(Region response)
    {
        Content = new RegionSelectData
        {
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            ShortDescription = response.ShortDescription.ToUpper(),
            Status = response.Status.GetDescription()
        };
    }
}
