/*
 * Maps client acceptance entities to generic catalog entries that carry only the Id and an
 * upper-cased description.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs._Common;

namespace Presenters.ClientAcceptancePresenters
{
    public class ClientAcceptanceSimpleListPresenter : IPresenter<IEnumerable<ClientAcceptanceBy>, List<GenericCatalog>>
    {
        public List<GenericCatalog> Content { get; private set; }

        public void Handle(IEnumerable<ClientAcceptanceBy> response)
        {
            // The status is dropped here, unlike the advanced list.
            Content = response.Select(t => new GenericCatalog
            {
                Id = t.Id,
                Description = t.Description?.ToUpper(),
            }).ToList();
        }
    }
}
