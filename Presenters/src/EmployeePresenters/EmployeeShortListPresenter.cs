/*
 * Builds a short employee list sorted by upper-cased full name, taking the business unit, unit
 * view name and location from each employee's extension record.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs.Employee;
using System.Linq;

namespace Presenters.EmployeePresenters
{
    public class EmployeeShortListPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeShortListItem>>
    {
        public void Handle(IEnumerable<Employee> response)
        {
            // FullName, EmployeeExtension, BusinessUnit and TelnelorUnit are read without null
            // checks, so each must be present or loaded. Only Location may be null, and it then
            // leaves that field null.
            Content = response
                      .Select(e => new EmployeeShortListItem
                      {
                          Id = e.Id,
                          FullName = e.FullName.ToUpper(),
                          TelnelorBusinessUnit = e.EmployeeExtension.BusinessUnit.Description.ToUpper(),
                          TelnelorUnit = e.EmployeeExtension.TelnelorUnit.SimpleViewName.ToUpper(),
                          Location = e.EmployeeExtension.Location?.ToUpper()
                      })
                      .OrderBy(p => p.FullName)
                      .ToList();
        }

        public List<EmployeeShortListItem> Content { get; private set; }
    }
}
