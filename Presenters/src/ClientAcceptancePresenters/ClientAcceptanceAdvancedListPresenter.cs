/*
 * Maps client acceptance entities to advanced list items, upper-casing descriptions and showing
 * the status as its description text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.ClientAcceptance;

namespace Presenters.ClientAcceptancePresenters
{
    public class ClientAcceptanceAdvancedListPresenter : IPresenter<IEnumerable<ClientAcceptanceBy>, List<ClientAcceptanceAdvancedListItem>>
    {
        public List<ClientAcceptanceAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientAcceptanceBy> response)
        {
            // A null description stays null; the result is a new list, replacing any earlier
            // Content.
            Content = response.Select(t => new ClientAcceptanceAdvancedListItem
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
                Status = t.Status.GetDescription(),
            }).ToList();
        }

    }
}
