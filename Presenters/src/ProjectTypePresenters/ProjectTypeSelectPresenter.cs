/*
 * Projects a single project type into its selection view with the same fields as the advanced list
 * row: upper-cased description, related project count and status text from GetDescription.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectType;

namespace Presenters.ProjectTypePresenters;

public class ProjectTypeSelectPresenter : IPresenter<BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType, ProjectTypeSelect>
{
    public ProjectTypeSelect Content { get; private set; }
    public void Handle(BELROREN.Domain.POCOEntities.CatalogEntities.ProjectType response)
    {
        Content = new()
        {
            Id = response.Id,
            Description = response.Description?.ToUpper(),
            ProjectCount = response.Projects.Count,
            Status = response.Status.GetDescription()
        };
    }
}
