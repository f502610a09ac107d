/*
 * Maps projects to compact list items that carry uppercased names for the project and its leaders.
 */
using UseCases._Common.Ports;
using UseCasesDTOs.Project;
using BELROREN.Domain.POCOEntities.Project;

namespace Presenters.ProjectPresenters
{
    public class ProjectSimpleListPresenter : IPresenter<IEnumerable<Project>, List<ProjectSimpleListItem>>, IOutputPort<IEnumerable<Project>>
    {
        public void Handle(IEnumerable<Project> response)
        {
            // ProjectName must be non-null. A missing sub-director, leader or director, or their
            // employee, yields null. A blank or null AccountingId shows as "-".
            Content = response.Select(p => new ProjectSimpleListItem
            {
                Id = p.Id,
                Name = p.ProjectName.ToUpper(),
                SubDirector = p.SubDirector?.Employee?.FullName.ToUpper(),
                Leader = p.PmLeader?.Employee?.FullName?.ToUpper(),
                Director = p.Director?.Employee?.FullName?.ToUpper(),
                AccountingId = string.IsNullOrWhiteSpace(p.AccountingId) ? "-" : p.AccountingId?.ToUpper(),
                BusinessUnitId = p.TelnelorBusinessUnitId
            }).ToList();
        }

        /// <summary>
        /// Null until Handle runs; each call replaces the list.
        /// </summary>
        public List<ProjectSimpleListItem> Content { get; private set; }
    }
}
