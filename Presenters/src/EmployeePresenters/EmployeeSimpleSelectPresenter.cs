/*
 * Maps a single employee into a row with the full name, job title, business unit and business unit
 * id, upper-casing the text fields.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Employee;

namespace Presenters.EmployeePresenters
{
    public class EmployeeSimpleSelectPresenter : IPresenter<Employee, EmployeeForManHoursListItem>
    {
        public void Handle(Employee response)
        {
            // FullName and the job title and business unit descriptions are read without null
            // checks, so the employee must come with EmployeeExtension, EmployeeJobTitle and
            // BusinessUnit loaded.
            Content = new EmployeeForManHoursListItem
            {
                Id = response.Id,
                FullName = response.FullName.ToUpper(),
                JobTitle = response.EmployeeExtension.EmployeeJobTitle.Description.ToUpper(),
                BusinessUnit = response.EmployeeExtension.BusinessUnit.Description.ToUpper(),
                BusinessUnitId = response.EmployeeExtension.BusinessUnitId,
            };
        }

        public EmployeeForManHoursListItem Content { get; private set; }
    }
}
