/*
 * Maps project assignments to simple items of Id and upper-cased Description, keeping the order in
 * which the caller supplies them.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using UseCases._Common.Ports;
using UseCasesDTOs.ProjectAssignment;

namespace Presenters.ProjectAssignmentPresenters
{
    public class ProjectAssignmentSimpleListPresenter :
        IPresenter<IEnumerable<ProjectAssignment>, List<ProjectAssignmentSimpleItem>>
    {
        public List<ProjectAssignmentSimpleItem> Content { get; private set; } = null!;

        public void Handle(IEnumerable<ProjectAssignment> response)
        {
            // Unlike the profile and agency lists, nothing is sorted here, so order follows the
            // input; a null Description remains null.
            Content = response
                .Select(pa => new ProjectAssignmentSimpleItem
                {
                    Id = pa.Id,
                    Description = pa.Description?.ToUpper(),
                })
                .ToList();
        }
    }
}
