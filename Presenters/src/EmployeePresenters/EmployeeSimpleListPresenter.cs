/*
 * Projects employees into rows of id and upper-cased full name, sorted by that name. Null names
 * stay null and sort to the front under the default comparer.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using UseCases._Common.Ports;
using UseCasesDTOs.Employee;
using System.Linq;

namespace Presenters.EmployeePresenters
{
    public class EmployeeSimpleListPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeSimpleListItem>>
    {

        public List<EmployeeSimpleListItem> Content { get; private set; }

        public void Handle(IEnumerable<Employee> response)
        {
            // Content is replaced on every call and is null until the first one.
            Content = response
                      .Select(u => new EmployeeSimpleListItem
                      {
                          Id = u.Id,
                          FullName = u.FullName?.ToUpper()
                      })
                      .OrderBy(p => p.FullName)
                      .ToList();
        }
    }
}
