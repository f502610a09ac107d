/*
 * Reduces project types to id and upper-cased description pairs for simple lists and keeps the
 * input order; a null description stays null because of the null-conditional call.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectType;

namespace Presenters.ProjectTypePresenters;

public class ProjectTypeSimpleListPresenter : IPresenter<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType>, List<ProjectTypeSimpleItem>>
{
    public List<ProjectTypeSimpleItem> Content { get; private set; }
    public void Handle(IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType> response)
    {
        Content = response
            .Select(pt => new ProjectTypeSimpleItem()
            {
                Id = pt.Id,
                Description = pt.Description?.ToUpper()
            }).ToList();
    }
}
