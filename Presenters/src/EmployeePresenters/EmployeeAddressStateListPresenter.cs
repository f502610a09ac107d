/*
 * Copies the incoming state names into a new list and sorts it in place with the default string
 * comparer, exposing the result through Content.
 */
using System.Collections.Generic;
using System.Linq;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    public class EmployeeAddressStateListPresenter : IPresenter<IEnumerable<string>, List<string>>
    {
        public List<string> Content { get; private set; }

        public void Handle(IEnumerable<string> response)
        {
            Content = response.ToList();
            Content.Sort();
        }
    }
}
