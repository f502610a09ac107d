/*
 * Builds the single-entry data for an employee's own man-hour record. Besides the display text, it
 * carries the project, employee and employee business unit IDs.
 */
using System.Globalization;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursForGeneralEmployeeSelectPresenter : IPresenter<ManHours, ManHoursProjectSelectData>
    {
        public void Handle(ManHours response)
        {
            // RegisteredDate uses the fixed es-US culture, so month names do not depend on the
            // server. SubDirector uses the stored business unit name only when the period is
            // closed.
            Content = new ManHoursProjectSelectData()
            {
                Id = response.Id,
                SubDirector = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.BusinessUnit.ToUpper() : response.Project.TelnelorBusinessUnit.Description.ToUpper(),
                ProjectId = response.ProjectId,
                ProjectName = response.Project.ProjectName.ToUpper(),
                EmployeeId = response.ManHoursEmployee.EmployeeId,
                EmployeeBusinessUnitId = response.ManHoursEmployee.EmployeeBusinessUnitId,
                Hours = response.Hours,
                Comments = response.Comments?.ToUpper(),
                RegisteredDate = response.RegisteredDate.ToString("dd MMM yyyy", new CultureInfo("es-US")),
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
            };
        }

        public ManHoursProjectSelectData Content { get; private set; }
    }
}
