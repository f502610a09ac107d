/*
 * Projects deregistered-employee records into list rows that pair the deregistration type and date
 * with the employee's name and units, then orders the rows by full name. No text is upper-cased
 * here, so values keep their stored casing.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using System.Collections.Generic;
using System.Linq;
using UseCasesDTOs.Employee;
using UseCases._Common.Ports;

namespace Presenters.EmployeePresenters
{
    public class EmployeeDeregisteredListPresenter : IPresenter<IEnumerable<DeregisteredEmployee>, List<EmployeeDeregisterListItem>>
    {
        public void Handle(IEnumerable<DeregisteredEmployee> response)
        {
            // Employee, its EmployeeExtension, BusinessUnit and TelnelorUnit, and DeregisterType
            // are all dereferenced without null checks, so each must be loaded for every record.
            Content = response.Select(d => new EmployeeDeregisterListItem()
            {
                EmployeeId = d.EmployeeId,
                FullName = d.Employee.FullName,
                TelnelorBusinessUnit = d.Employee.EmployeeExtension.BusinessUnit.Description,
                TelnelorUnit = d.Employee.EmployeeExtension.TelnelorUnit.CommercialName,
                DeregisterType = d.DeregisterType.Description,
                DeregisterDate = d.DeregisterDate
            }).OrderBy(p => p.FullName).ToList();
        }

        public List<EmployeeDeregisterListItem> Content { get; private set; }
    }
}
