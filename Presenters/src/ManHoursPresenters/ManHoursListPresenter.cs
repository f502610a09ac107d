/*
 * Produces list rows for man-hour entries, each naming the employee, the leader's business unit,
 * the project and the sub-director, with hours and status. When the period is closed, Leader and
 * SubDirector take the stored names instead of the live entities.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursListPresenter : IPresenter<IEnumerable<ManHours>, List<ManHoursListItem>>
    {
        public void Handle(IEnumerable<ManHours> response)
        {
            // PendingBalance is recomputed for every row from the project's expenses, so rows of
            // the same project repeat one figure. Each row goes through the expense collection
            // twice.
            Content = response.Select(p => new ManHoursListItem()
            {
                Id = p.Id,
                EmployeeName = p.ManHoursEmployee.Employee.FullName.ToUpper(),
                Leader = p.ManHoursEmployee.ManHoursPeriod.Closed
                    ? p.ManHoursEmployee.EmployeeBusinessUnitName.ToUpper()
                    : p.ManHoursEmployee.EmployeeBusinessUnit.Description.ToUpper(),
                ProjectName = p.Project.ProjectName.ToUpper(),
                SubDirector = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.BusinessUnit.ToUpper() : p.Project.TelnelorBusinessUnit.Description.ToUpper(),
                PendingBalance = p.Project.Expenses.Sum(e => e.EstimatedSupplierPaymentUsd) -
                                      p.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd),
                Hours = p.Hours,
                Comments = p.Comments?.ToUpper(),
                Status = p.Status.GetDescription(),
                StatusId = (byte)p.Status,
            }).ToList();
        }

        public List<ManHoursListItem> Content { get; private set; }
    }
}
