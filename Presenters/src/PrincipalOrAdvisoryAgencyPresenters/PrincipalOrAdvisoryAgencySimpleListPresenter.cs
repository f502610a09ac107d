/*
 * Maps principal or advisory agency entities into generic catalog items of Id and upper-cased
 * Description, sorted alphabetically by that upper-cased text.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.PrincipalOrAdvisoryAgencyPresenters
{
    public class PrincipalOrAdvisoryAgencySimpleListPresenter :
        IPresenter<IEnumerable<PrincipalOrAdvisoryAgency>, List<GenericCatalog>>
    {
        public void Handle(IEnumerable<PrincipalOrAdvisoryAgency> response)
        {
            // Sorting runs after upper-casing, so source casing does not affect order; an empty
            // input yields an empty list, not null.
            Content = response
                .Select(p => new GenericCatalog
                {
                    Id = p.Id,
                    Description = p.Description.ToUpper(),
                })
                .OrderBy(p => p.Description)
                .ToList();
        }

        public List<GenericCatalog> Content { get; private set; } = null!;
    }
}
