/*
 * Builds the salary view of one man-hours employee, choosing per field between values saved on the
 * record and live employee data by whether its period is closed.
 */
using System;
using BELROREN.Domain.POCOEntities.ManHours;
using Presenters;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursSalaryViewPresenter : IPresenter<ManHoursEmployee, UseCasesDTOs.ManHours.ManHoursSalarySelectData>
    {
        public UseCasesDTOs.ManHours.ManHoursSalarySelectData Content { get; private set; }

        public void Handle(ManHoursEmployee response)
        {
            // For a closed period, business unit, scheme, job title, RH id and currency come from
            // fields stored on the record; for an open one they are read through
            // EmployeeBusinessUnit and Employee.EmployeeExtension, and a null anywhere along the
            // chosen path throws. The name is always taken live, and both salaries are copied as
            // stored.
            Content = new UseCasesDTOs.ManHours.ManHoursSalarySelectData()
            {
                Id = response.Id,
                EmployeeName = response.Employee.FullName.ToUpper(),
                EmployeeBusinessUnit = response.ManHoursPeriod.Closed ? response.EmployeeBusinessUnitName.ToUpper() : response.EmployeeBusinessUnit.Description.ToUpper(),
                EmployeeScheme = response.ManHoursPeriod.Closed ? response.Scheme.ToUpper() : response.Employee.EmployeeExtension.TelnelorUnit.CommercialName.ToUpper(),
                EmployeeJobTitle = response.ManHoursPeriod.Closed ? response.EmployeeJobTitle.ToUpper() : response.Employee.EmployeeExtension.EmployeeJobTitle.Description.ToUpper(),
                RhId = response.ManHoursPeriod.Closed ? response.RhId : response.Employee.EmployeeExtension.IdRH,
                Currency = response.ManHoursPeriod.Closed ? response.CurrencyType : response.Employee.EmployeeExtension.CurrencyType.ShortDescription.ToUpper(),
                SalaryCw = response.SalaryTelnelor,
                SalaryNorvatec = response.SalaryNorvatec
            };
        }
    }
}
