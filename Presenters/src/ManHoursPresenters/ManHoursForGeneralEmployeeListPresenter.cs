/*
 * Maps man-hour entries into light project list items that carry no salary or balance data.
 * SubDirector is the stored business unit name for a closed period and the project's current
 * business unit otherwise.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ManHours;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursForGeneralEmployeeListPresenter : IPresenter<IEnumerable<ManHours>, List<ManHoursProjectListItem>>
    {
        public void Handle(IEnumerable<ManHours> response)
        {
            // Status holds the enum's description text while StatusId keeps its byte value;
            // Comments stays null when there is none.
            Content = response.Select(p => new ManHoursProjectListItem()
            {
                Id = p.Id,
                ProjectName = p.Project.ProjectName.ToUpper(),
                Hours = p.Hours,
                SubDirector = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.BusinessUnit.ToUpper() : p.Project.TelnelorBusinessUnit.Description.ToUpper(),
                Comments = p.Comments?.ToUpper(),
                Status = p.Status.GetDescription(),
                StatusId = (byte)p.Status,
            }).ToList();
        }

        public List<ManHoursProjectListItem> Content { get; private set; }
    }
}
