/*
 * Maps one man-hours entry to its select data, picking saved or live project and employee fields
 * by whether the employee's period is closed, and computing a pending balance from project
 * expenses.
 */
using System;
using System.Linq;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.Project;
using Presenters;

namespace Presenters.ManHoursPresenters
{
    public class ManHoursSelectPresenter : IPresenter<BELROREN.Domain.POCOEntities.ManHours.ManHours, UseCasesDTOs.ManHours.ManHoursSelectData>
    {
        public UseCasesDTOs.ManHours.ManHoursSelectData Content { get; private set; }

        public void Handle(BELROREN.Domain.POCOEntities.ManHours.ManHours response)
        {
            // PendingBalance is the sum of estimated minus the sum of real supplier payments in
            // USD over all project expenses; for example, estimates 500 and 300 with payments 200
            // and 100 give 800 - 300 = 500, and an empty Expenses gives 0. Among the closed-period
            // fields, only the stored business unit name uses ?., so a null there stays null
            // instead of throwing. RegisteredDate uses es-US "dd MMM yyyy" without upper-casing,
            // and StatusId is the Status enum cast to byte.
            Content = new UseCasesDTOs.ManHours.ManHoursSelectData()
            {
                Id = response.Id,
                ProjectId = response.ProjectId,
                ProjectName = response.Project.ProjectName.ToUpper(),
                SubDirector = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.BusinessUnit.ToUpper() : response.Project.TelnelorBusinessUnit.Description.ToUpper(),
                PendingBalance = response.Project.Expenses.Sum(e => e.EstimatedSupplierPaymentUsd) - response.Project.Expenses.Sum(e => e.RealSupplierPaymentUsd),
                EmployeeId = response.ManHoursEmployee.EmployeeId,
                EmployeeJobTitle = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.EmployeeJobTitle.ToUpper() : response.ManHoursEmployee.Employee.EmployeeExtension.EmployeeJobTitle.Description.ToUpper(),
                EmployeeName = response.ManHoursEmployee.Employee.FullName.ToUpper(),
                EmployeeBusinessUnit = response.ManHoursEmployee.ManHoursPeriod.Closed ? response.ManHoursEmployee.EmployeeBusinessUnitName?.ToUpper() : response.ManHoursEmployee.Employee.EmployeeExtension.BusinessUnit.Description.ToUpper(),
                EmployeeBusinessUnitId = response.ManHoursEmployee.EmployeeBusinessUnitId,
                Hours = response.Hours,
                Comments = response.Comments?.ToUpper(),
                RegisteredDate = response.RegisteredDate.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")),
                Status = response.Status.GetDescription(),
                StatusId = (byte)response.Status
            };
        }
    }
}
