/*
 * Maps client businesses to simple list items carrying the Id, the upper-cased commercial name and
 * a combined display name.
 */
using BELROREN.Domain.POCOEntities.Client;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.ClientBusiness;

namespace Presenters.ClientBusinessPresenters
{
    public class ClientBusSimpleListPresenter : IPresenter<IEnumerable<ClientBusiness>, List<ClientBusinessSimpleListItem>>
    {
        public List<ClientBusinessSimpleListItem> Content { get; private set; }

        public void Handle(IEnumerable<ClientBusiness> response)
        {
            // For example, client name "a" and commercial name "b" give FullName "A (B)". A null
            // part adds nothing, so a missing commercial name gives "A ()".
            Content = response.Select(t => new ClientBusinessSimpleListItem
            {
                Id = t.Id,
                Name = t.CommercialName?.ToUpper(),
                FullName = t.Client.Name?.ToUpper() + " (" + t.CommercialName?.ToUpper() + ")",
            }).ToList();
        }
    }
}
