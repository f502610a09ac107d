/*
 * Builds the employee rows of a man-hours period, one per ManHoursEmployee, with upper-cased
 * names, total hours and a status code, ordered by leader and then employee name.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using UseCases._Common.Ports;
using UseCasesDTOs.ManHours;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursEmployeeListPresenter :
        IPresenter<IEnumerable<ManHoursEmployee>, List<ManHoursEmployeeListItem>>
    {
        public void Handle(IEnumerable<ManHoursEmployee> response)
        {
            // Leader takes the stored EmployeeBusinessUnitName once the period is closed,
            // otherwise the current business unit description. StatusId is the lowest status byte
            // among the entries, or 0 when there are none: statuses 2 and 3 give 2.
            Content = response
                .Select(p => new ManHoursEmployeeListItem
                {
                    Id = p.Id,
                    EmployeeName = p.Employee.FullName.ToUpper(),
                    Leader = p.ManHoursPeriod.Closed
                        ? p.EmployeeBusinessUnitName.ToUpper()
                        : p.EmployeeBusinessUnit.Description.ToUpper(),
                    Hours = p.ManHours.Sum(h => h.Hours),
                    StatusId = p.ManHours.Any() ? p.ManHours.Min(h => (byte)h.Status) : (byte)0,
                })
                .OrderBy(p => p.Leader)
                .ThenBy(p => p.EmployeeName)
                .ToList();
        }

        public List<ManHoursEmployeeListItem> Content { get; private set; } = null!;
    }
}
