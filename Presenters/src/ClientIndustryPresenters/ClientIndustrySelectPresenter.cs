/*
 * Shapes one industry into its single-record view with its Id, the description upper-cased when
 * present, and the status as GetDescription text. Content is null until Handle runs.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientIndustry;

namespace Presenters.ClientIndustryPresenters
{
    public class ClientIndustrySelectPresenter : IPresenter<ClientIndustry, ClientIndustrySelectData>
    {
        public ClientIndustrySelectData Content { get; private set; }

        public void Handle(ClientIndustry response)
        {
            Content = new ClientIndustrySelectData
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription(),
            };
        }
    }
}
