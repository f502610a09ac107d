/*
 * Projects man-hour entries into extended list rows that carry salary, currency and USD cost
 * figures next to employee and project names. For a closed period, each row reads the scheme,
 * business unit names and currency code stored on the employee's period record. For an open period
 * it follows navigation properties to the employee extension and the project, so those must be
 * loaded. The whole sequence is materialized with ToList into Content.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursExtendedListPresenter : IPresenter<IEnumerable<ManHours>, List<ManHoursExtendedListItem>>
    {
        public void Handle(IEnumerable<ManHours> response)
        {
            // PendingBalance is the project's estimated supplier payments minus the real ones, so
            // 1000 estimated and 600 paid gives 400. Every row of the same project repeats it.
            // Currency stays "USD" for a USD code and otherwise becomes a pair such as "EUR/USD".
            // PercentHours and the salary figures are copied from the entities, not computed here.
            Content = response.Select(p => new ManHoursExtendedListItem()
            {
                Id = p.Id,
                EmployeeName = p.ManHoursEmployee.Employee.FullName.ToUpper(),
                EmployeeScheme = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.ManHoursEmployee.Scheme.ToUpper() : p.ManHoursEmployee.Employee.EmployeeExtension.TelnelorUnit.CommercialName.ToUpper(),
                EmployeeBusinessUnit = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.ManHoursEmployee.EmployeeBusinessUnitName?.ToUpper() :  p.ManHoursEmployee.EmployeeBusinessUnit.Description.ToUpper(),
                ProjectName = p.Project.ProjectName.ToUpper(),
                SubDirector = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.BusinessUnit.ToUpper() : p.Project.TelnelorBusinessUnit.Description.ToUpper(),
                PendingBalance = p.Project.Expenses.Sum(e => e.EstimatedSupplierPaymentUsd) -
                                 p.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd),
                Hours = p.Hours,
                StatusId = (byte)p.Status,
                PercentHours = p.PercentHours,
                Currency = p.ManHoursEmployee.ManHoursPeriod.Closed ? (p.ManHoursEmployee.CurrencyType.ToUpper() == "USD" ? "USD" : $"{p.ManHoursEmployee.CurrencyType.ToUpper()}/USD")
                    : (p.ManHoursEmployee.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper() == "USD" ? "USD" : $"{p.ManHoursEmployee.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper()}/USD"),
                NorvatecSalary = p.ManHoursEmployee.SalaryNorvatec,
                TelnelorSalary = p.ManHoursEmployee.SalaryTelnelor,
                SalaryTelnelorUsd = p.SalaryTelnelorUsd,
                SalaryNorvatecUsd = p.SalaryNorvatecUsd,
                SubtotalNorvatec = p.SubtotalNorvatec,
                TotalNorvatec = p.TotalNorvatec,
            }).ToList();
        }

        /// <summary>
        /// Null until Handle runs; each call replaces the previous list.
        /// </summary>
        public List<ManHoursExtendedListItem> Content { get; private set; }
    }
}
