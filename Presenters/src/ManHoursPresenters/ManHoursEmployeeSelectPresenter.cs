/*
 * Turns one employee's record for a period into a detail object, with that employee's project hour
 * entries nested as list items. Text fields are uppercased for display. When the period is closed,
 * leader and sub-director names come from values stored on the records. Otherwise they are read
 * from the linked business unit and project entities. Content stays null until Handle runs.
 */
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursEmployeeSelectPresenter : IPresenter<ManHoursEmployee, ManHoursEmployeeSelectData>
    {
        public void Handle(ManHoursEmployee response)
        {
            // Hours adds up every entry and is 0 when there are none. StatusId takes the smallest
            // byte status among the entries, so entries at 2 and 3 give 2. It falls back to 0 for
            // no entries because Min throws on an empty sequence.
            Content = new ManHoursEmployeeSelectData()
            {
                Id = response.Id,
                Leader = response.ManHoursPeriod.Closed ? response.EmployeeBusinessUnitName.ToUpper() : response.EmployeeBusinessUnit.Description.ToUpper(),
                EmployeeName = response.Employee.FullName.ToUpper(),
                EmployeeId = response.EmployeeId,
                Hours = response.ManHours.Sum(h => h.Hours),
                StatusId = response.ManHours.Any() ? response.ManHours.Min(h => (byte)h.Status) : (byte)0,
                ManHours = response.ManHours.Select(p => new ManHoursProjectListItem()
                {
                    Id = p.Id,
                    ProjectName = p.Project.ProjectName.ToUpper(),
                    Hours = p.Hours,
                    SubDirector = response.ManHoursPeriod.Closed ? p.BusinessUnit.ToUpper() : p.Project.TelnelorBusinessUnit.Description.ToUpper(),
                    PendingBalance = p.Project.Expenses.Sum(e => e.EstimatedSupplierPaymentUsd) -
                                     p.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd),
                    Comments = p.Comments?.ToUpper(),
                    Status = p.Status.GetDescription(),
                    StatusId = (byte)p.Status,
                }).ToList(),
            };
        }

        public ManHoursEmployeeSelectData Content { get; private set; }
    }
}
