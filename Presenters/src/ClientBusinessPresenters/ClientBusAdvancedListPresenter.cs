/*
 * Maps client business entities to rows for an advanced list, upper-casing text and giving the
 * status both as GetDescription text and as its byte value.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientBusiness;

namespace Presenters.ClientBusinessPresenters
{
    public class ClientBusAdvancedListPresenter : IPresenter<IEnumerable<ClientBusiness>, List<ClientBusinessAdvancedListItem>>
    {
        public List<ClientBusinessAdvancedListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientBusiness> response)
        {
            // Rows are sorted by the upper-cased Name, and ToList enumerates the input once. A
            // missing industry or client type leaves that column null.
            Content = response.Select(cb => new ClientBusinessAdvancedListItem
            {
                Id = cb.Id,
                Name = cb.CommercialName?.ToUpper(),
                RFC = cb.RFC?.ToUpper(),
                Status = cb.EntityStatus.GetDescription(),
                StatusId = (byte)cb.EntityStatus,
                Comments = cb.Comments?.ToUpper(),
                ClientIndustry = cb.ClientIndustry?.Description.ToUpper(),
                ClientType = cb.ClientType?.Description.ToUpper(),
            }).OrderBy(p => p.Name).ToList();
        }
    }
}
