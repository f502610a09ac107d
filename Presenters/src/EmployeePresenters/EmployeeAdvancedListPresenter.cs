/*
 * Flattens each employee into an advanced list row and orders the rows by father's last name.
 * Optional text fields are upper-cased through ?., so a missing value stays null instead of
 * throwing.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain._Common.Extensions;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.Employee;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    public class EmployeeAdvancedListPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeAdvancedListItem>>
    {
        /// <summary>
        /// Status is stored twice: its numeric value cast to byte in StatusId and its text from
        /// GetDescription in Status. Ordering uses the upper-cased FatherLastName, so rows with a
        /// null last name sort first under the default comparer.
        /// </summary>
        public void Handle(IEnumerable<Employee> response)
        {
            // EmployeeExtension, its BusinessUnit and TelnelorUnit are dereferenced without null
            // checks, so they must be loaded for every employee.
            Content = response.Select(e => new EmployeeAdvancedListItem()
            {
                Id = e.Id,
                IdRH = e.EmployeeExtension.IdRH,
                Name = e.Name?.ToUpper(),
                FatherLastName = e.FatherLastName?.ToUpper(),
                MotherLastName = e.MotherLastName?.ToUpper(),
                TelnelorBusinessUnit = e.EmployeeExtension.BusinessUnit.Description?.ToUpper(),
                TelnelorUnit = e.EmployeeExtension.TelnelorUnit.CommercialName?.ToUpper(),
                Location = e.EmployeeExtension.Location?.ToUpper(),
                Status = e.Status.GetDescription(),
                StatusId = (byte)e.Status
            }).OrderBy(e => e.FatherLastName).ToList();
        }

        /// <summary>
        /// Content is null until Handle runs, and each call replaces it with a new list.
        /// </summary>
        public List<EmployeeAdvancedListItem> Content { get; private set; }
    }
}
