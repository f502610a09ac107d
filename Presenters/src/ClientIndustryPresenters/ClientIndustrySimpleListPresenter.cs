/*
 * Reduces industries to Id and upper-cased description pairs, sorted by that description, for a
 * simple catalog list.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ClientIndustryPresenters
{
    public class ClientIndustrySimpleListPresenter : IPresenter<IEnumerable<ClientIndustry>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<ClientIndustry> response)
        {
            // Description is upper-cased without a null check, so every industry passed in needs a
            // description.
            Content = response.Select(p => new GenericCatalog
            {
                Id = p.Id,
                Description = p.Description.ToUpper()
            }).OrderBy(p => p.Description).ToList();
        }

        public List<GenericCatalog> Content { get; private set; }
    }
}
