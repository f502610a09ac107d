/*
 * Builds the advanced project-type list, where each type becomes a row with its upper-cased
 * description, the number of related projects and a status text; each call to Handle replaces
 * Content.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectType;

namespace Presenters.ProjectTypePresenters;

public class ProjectTypeAdvancedListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType>, List<ProjectTypeAdvancedItem>>
{
    public List<ProjectTypeAdvancedItem> Content { get; private set; }
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType> response)
    {
        // Projects.Count is read directly, so the Projects collection must be non-null on every
        // item.
        Content = response
            .Select(pt => new ProjectTypeAdvancedItem()
            {
                Id = pt.Id,
                Description = pt.Description?.ToUpper(),
                ProjectCount = pt.Projects.Count,
                Status = pt.Status.GetDescription()
            }).ToList();
    }
}
