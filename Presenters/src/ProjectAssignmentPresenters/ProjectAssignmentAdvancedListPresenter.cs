/*
 * Maps project assignments into advanced list items carrying Id, upper-cased Description and the
 * Status converted to text, in input order.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectAssignment;

namespace Presenters.ProjectAssignmentPresenters
{
    public class ProjectAssignmentAdvancedListPresenter :
        IPresenter<IEnumerable<ProjectAssignment>, List<ProjectAssignmentAdvancedItem>>
    {
        public List<ProjectAssignmentAdvancedItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<ProjectAssignment> response)
        {
            // Status goes through the GetDescription extension from the domain extensions
            // namespace; a null Description passes through as null.
            Content = response
                .Select(pa => new ProjectAssignmentAdvancedItem
                {
                    Id = pa.Id,
                    Description = pa.Description?.ToUpper(),
                    Status = pa.Status.GetDescription(),
                })
                .ToList();
        }
    }
}
