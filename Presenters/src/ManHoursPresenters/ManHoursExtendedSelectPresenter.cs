/*
 * Builds the detail view for a single man-hour entry, combining project, employee, salary and
 * status data into one object. Each field that depends on organisation data first checks whether
 * the entry's period is closed. If it is, the field uses the value stored on the employee's period
 * record; if not, it uses the live employee extension and project links. Unlike the list
 * presenters, this one computes the hour percentage instead of copying it. The result sits in
 * Content after Handle.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.ManHours;
using System.Linq;
using System.Globalization;
using UseCasesDTOs.ManHours;
using UseCases._Common.Ports;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursExtendedSelectPresenter : IPresenter<ManHours, ManHoursExtendedSelectData>
    {
        public void Handle(ManHours response)
        {
            // PercentHours divides the entry's hours by the period's hours, so 40 hours in a
            // 160-hour period gives 0.25 when those are decimal values. RegisteredDate uses the
            // fixed es-US culture: day, abbreviated month name, four-digit year, so the output
            // does not follow the server's culture. RhId is the stored RhId for closed periods and
            // the extension's IdRH otherwise. Currency follows the "USD" or "XXX/USD" rule.
            // AccountingId and Comments stay null when absent, because of the null-conditional
            // calls.
            Content = new ManHoursExtendedSelectData()
            {
                Id = response.Id,
                SubDirector = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.BusinessUnit.ToUpper() : response.Project.TelnelorBusinessUnit.Description.ToUpper(),
                PendingBalance = response.Project.Expenses.Sum(e => e.EstimatedSupplierPaymentUsd) - response.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd),
                ProjectId = response.ProjectId,
                ProjectName = response.Project.ProjectName.ToUpper(),
                AccountingId = response.Project.AccountingId?.ToUpper(),
                EmployeeId = response.ManHoursEmployee.EmployeeId,
                EmployeeJobTitle = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.EmployeeJobTitle.ToUpper() : response.ManHoursEmployee.Employee.EmployeeExtension.EmployeeJobTitle.Description.ToUpper(),
                EmployeeName = response.ManHoursEmployee.Employee.FullName.ToUpper(),
                EmployeeBusinessUnit = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.EmployeeBusinessUnitName?.ToUpper() : response.ManHoursEmployee.EmployeeBusinessUnit.Description.ToUpper(),
                EmployeeScheme = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.Scheme.ToUpper() : response.ManHoursEmployee.Employee.EmployeeExtension.TelnelorUnit.CommercialName.ToUpper(),
                RhId = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.RhId : response.ManHoursEmployee.Employee.EmployeeExtension.IdRH,
                Hours = response.Hours,
                Comments = response.Comments?.ToUpper(),
                RegisteredDate = response.RegisteredDate.ToString("dd MMM yyyy", new CultureInfo("es-US")),
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status,
                PercentHours = response.Hours / response.ManHoursEmployee.ManHoursPeriod.Hours,
                Currency = response.ManHoursEmployee.ManHoursPeriod.Closed ? (response.ManHoursEmployee.CurrencyType.ToUpper() == "USD" ? "USD" : $"{response.ManHoursEmployee.CurrencyType.ToUpper()}/USD")
                        : (response.ManHoursEmployee.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper() == "USD" ? "USD" : $"{response.ManHoursEmployee.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper()}/USD"),
                NorvatecSalary = response.ManHoursEmployee.SalaryNorvatec,
                TelnelorSalary = response.ManHoursEmployee.SalaryTelnelor,
                SalaryTelnelorUsd = response.SalaryTelnelorUsd,
                SalaryNorvatecUsd = response.SalaryNorvatecUsd,
                SubtotalNorvatec = response.SubtotalNorvatec,
                TotalNorvatec = response.TotalNorvatec,
            };
        }

        public ManHoursExtendedSelectData Content { get; private set; }
    }
}
