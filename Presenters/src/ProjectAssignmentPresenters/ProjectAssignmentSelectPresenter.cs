/*
 * Builds the selection view of one project assignment, with Id, upper-cased Description and Status
 * rendered through the GetDescription extension, stored in Content for the caller.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectAssignment;

namespace Presenters.ProjectAssignmentPresenters
{
    public class ProjectAssignmentSelectPresenter :
        IPresenter<ProjectAssignment, ProjectAssignmentSelect>
    {
        public ProjectAssignmentSelect Content { get; private set; } = null!;

        public void Handle(ProjectAssignment response)
        {
            // Content is replaced on each Handle call, so only the last response handled is kept.
            Content = new ProjectAssignmentSelect
            {
                Id = response.Id,
                Description = response.Description?.ToUpper(),
                Status = response.Status.GetDescription(),
            };
        }
    }
}
