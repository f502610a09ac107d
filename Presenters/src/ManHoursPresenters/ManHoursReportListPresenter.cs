/*
 * Flattens man-hour entries into report rows: period, project, employee identity, and the salary
 * and USD cost columns. For a closed period, the employee number, scheme, business unit names and
 * currency come from the stored records. For an open period they are read through the employee
 * extension and the project links. The scheme here uses the unit's short name rather than its
 * commercial name. The currency is the bare code with no "/USD" suffix.
 */
using System.Collections.Generic;
using System.Linq;
using BELROREN.Domain.POCOEntities.ManHours;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursReportListPresenter : IPresenter<IEnumerable<ManHours>, List<ManHoursReportListItem>>
    {
        public void Handle(IEnumerable<ManHours> response)
        {
            // EmployeeNo calls ToString in both branches, so the column is always text. ProjectNo
            // is the AccountingId as it is, not uppercased. ProjectRegion becomes null when the
            // project has no region.
            Content = response.Select(p => new ManHoursReportListItem()
            {
                Period = p.Period,
                ProjectName = p.Project.ProjectName.ToUpper(),
                ProjectNo = p.Project.AccountingId,
                EmployeeName = p.ManHoursEmployee.Employee.FullName.ToUpper(),
                EmployeeNo = p.ManHoursEmployee.ManHoursPeriod.Closed
                    ? p.ManHoursEmployee.RhId.ToString()
                    : p.ManHoursEmployee.Employee.EmployeeExtension.IdRH.ToString(),
                SchemeShortName = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.ManHoursEmployee.Scheme.ToUpper() : p.ManHoursEmployee.Employee.EmployeeExtension.TelnelorUnit.ShortName.ToUpper(),
                ProjectBusinessUnitName =  p.ManHoursEmployee.ManHoursPeriod.Closed ? p.BusinessUnit.ToUpper() : p.Project.TelnelorBusinessUnit.Description.ToUpper(),
                EmployeeBusinessUnitName = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.ManHoursEmployee.EmployeeBusinessUnitName?.ToUpper() : p.ManHoursEmployee.EmployeeBusinessUnit.Description.ToUpper(),
                Hours = p.Hours,
                HoursPercentage = p.PercentHours,
                CurrencyShortName = p.ManHoursEmployee.ManHoursPeriod.Closed ? p.ManHoursEmployee.CurrencyType.ToUpper() : p.ManHoursEmployee.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper(),
                NorvatecSalary = p.ManHoursEmployee.SalaryNorvatec,
                TelnelorSalary = p.ManHoursEmployee.SalaryTelnelor,
                SalaryTelnelorUsd = p.SalaryTelnelorUsd,
                SalaryNorvatecUsd = p.SalaryNorvatecUsd,
                SubtotalNorvatec = p.SubtotalNorvatec,
                TotalNorvatec = p.TotalNorvatec,
                ProjectRegion = p.Project.Region?.Description.ToUpper(),
            })
            .ToList();
        }

        /// <summary>
        /// Null until Handle runs; each call replaces the previous list.
        /// </summary>
        public List<ManHoursReportListItem> Content { get; private set; }
    }
}
