/*
 * Builds man-hours list rows, each carrying the upper-cased full name, job title and business unit
 * plus the business unit id. Rows are sorted by the final displayed name.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.Employee;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    public class EmployeeForManHoursListPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeForManHoursListItem>>
    {
        public void Handle(IEnumerable<Employee> response)
        {
            // ToUpper is called without ?., so a null FullName, job title description or business
            // unit description throws. For deregistered employees the suffix is appended after
            // upper-casing, giving for example "ANA LOPEZ (BAJA)", and sorting uses that suffixed
            // name.
            Content = response.Select(e => new EmployeeForManHoursListItem()
            {
                Id = e.Id,
                FullName = e.Status == BELROREN.Domain.Enums.EmployeeStatusEnum.Deregistered ? e.FullName.ToUpper() + " (BAJA)" : e.FullName.ToUpper(),
                JobTitle = e.EmployeeExtension.EmployeeJobTitle.Description.ToUpper(),
                BusinessUnit = e.EmployeeExtension.BusinessUnit.Description.ToUpper(),
                BusinessUnitId = e.EmployeeExtension.BusinessUnitId
            }).OrderBy(p => p.FullName).ToList();
        }

        public List<EmployeeForManHoursListItem> Content { get; private set; }
    }
}
