/*
 * Builds the select-view data for one client acceptance entity, upper-casing the description and
 * showing the status as its description text.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCasesDTOs.ClientAcceptance;

namespace Presenters.ClientAcceptancePresenters
{
    public class ClientAcceptanceSelectPresenter : IPresenter<ClientAcceptanceBy, ClientAcceptanceSelectData>
    {
        public ClientAcceptanceSelectData Content { get; private set; }

        public void Handle(ClientAcceptanceBy response)
        {
            // Each call replaces Content, so read it after Handle returns.
            Content = new ClientAcceptanceSelectData
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription(),
            };
        }
    }
}
