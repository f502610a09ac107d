/*
 * Turns a newly created employee into a two-entry dictionary holding its Id and a Spanish
 * confirmation message built from FullName.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    public class EmployeeCreatedPresenter : IPresenter<Employee, IDictionary<string, object>>
    {
        public void Handle(Employee response)
        {
            // The keys are the fixed strings "Id" and "Message", and anything reading this
            // dictionary depends on that exact spelling.
            Content = new Dictionary<string, object>()
            {
                { "Id", response.Id},
                { "Message", $"El empleado {response.FullName} ha sido creado correctamente" }
            };
        }

        public IDictionary<string, object> Content { get; private set; }
    }
}
