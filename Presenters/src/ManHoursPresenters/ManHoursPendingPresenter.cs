/*
 * Lists pending man-hour entries and names who must act next, based on the review step of the
 * period.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursPendingPresenter : IPresenter<IEnumerable<ManHours>, List<ManHoursPending>>
    {
        public void Handle(IEnumerable<ManHours> response)
        {
            // Step 1 gives the admin of the employee's business unit, step 2 the leader of the
            // project's business unit, and step 3 a fixed operational label. Steps 4 and 5 share
            // one manager label. Any other step, 0 included, shows "-".
            Content = response.Select(p => new ManHoursPending()
            {
                Id = p.Id,
                FullName = p.ManHoursEmployee.Employee.FullName.ToUpper(),
                Project = p.Project.ProjectName.ToUpper(),
                Approver = p.ManHoursEmployee.ManHoursPeriod.ReviewStep switch
                {
                    1 => p.ManHoursEmployee.Employee.EmployeeExtension.BusinessUnit.EmployeeAdmin.FullName.ToUpper(),
                    2 => p.Project.TelnelorBusinessUnit.Leader.FullName.ToUpper(),
                    3 => "Operational_Admin_HH".ToUpper(),
                    4 or 5 => "NORVATEC_Admin_Manager".ToUpper(),
                    _ => "-"
                },
                Hours = p.Hours,
            }).ToList();
        }

        public List<ManHoursPending> Content { get; private set; }
    }
}
