/*
 * Maps industries to advanced-list rows with upper-cased description and GetDescription status
 * text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientIndustry;

namespace Presenters.ClientIndustryPresenters
{
    public class ClientIndustryAdvancedListPresenter : IPresenter<IEnumerable<ClientIndustry>, List<ClientIndustryAdvancedListItem>>
    {
        public List<ClientIndustryAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientIndustry> response)
        {
            // Sorting is done on the upper-cased text, so inputs "beta" and "Alpha" come out as
            // ALPHA, then BETA; null descriptions sort first.
            Content = response.Select(t => new ClientIndustryAdvancedListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
                Status = t.Status.GetDescription(),
            }).OrderBy(p => p.Description).ToList();
        }
    }
}
