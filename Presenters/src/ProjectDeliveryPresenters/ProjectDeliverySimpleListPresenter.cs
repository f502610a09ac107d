/*
 * Lists project deliveries as catalog entries sorted by their upper-cased description. A null
 * Description throws, since ToUpper is called on it directly.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs._Common;

namespace Presenters.ProjectDeliveryPresenters;

public class ProjectDeliverySimpleListPresenter : IPresenter<IEnumerable<ProjectDelivery>, List<GenericCatalog>>
{
    public void Handle(IEnumerable<ProjectDelivery> response) =>
        Content = response.Select(p => new GenericCatalog { Id = p.Id, Description = p.Description.ToUpper() }).OrderBy(p => p.Description).ToList();

    public List<GenericCatalog> Content { get; private set; }
}
