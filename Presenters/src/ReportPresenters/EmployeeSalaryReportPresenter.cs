/*
 * Builds a salary-history report in which each employee yields one row per salary record, newest
 * first. An employee with no records gets a single row without salary figures. Each record is
 * compared with the most recent earlier record and with the most recent record at least a year
 * older, and the changes are stored as fractions. Rows accumulate in Content, which is reset at
 * the start of each call.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class EmployeeSalaryReportPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeSalaryReportDto>>
{
    public void Handle(IEnumerable<Employee> response)
    {
        Content = [];
        foreach (var p in response)
        {
            // EmployeeExtension, its Salaries and CurrencyType are dereferenced without null
            // checks, so each employee must have them.
            if (p.EmployeeExtension.Salaries.Any())
            {
                // Descending order makes the FirstOrDefault calls below return the closest earlier
                // record rather than the oldest.
                var salaries = p.EmployeeExtension.Salaries.OrderByDescending(x => x.Updated).ToList();
                foreach (var salary in salaries)
                {
                    var salaryDto = new EmployeeSalaryReportDto
                    {
                        FullName = p.FullName.ToUpper(),
                        Currency = p.EmployeeExtension.CurrencyType.ShortDescription,
                        BusinessUnit = p.EmployeeExtension.BusinessUnit?.Description?.ToUpper(),
                        Scheme = p.EmployeeExtension.TelnelorUnit?.CommercialName?.ToUpper(),
                        Status = p.Status.GetDescription(),
                        SalaryTelnelor = salary.SalaryTelnelor,
                        SalaryNorvatec = salary.SalaryNorvatec,
                        Updated = salary.Updated,
                        EntryDate = p.EmployeeExtension.EntryDate,
                        PayrollMoveDate = p.EmployeeExtension.PayrollMoveDate,
                    };

                    // Strict less-than excludes the current record. If no older record exists, the
                    // row is added with all percentage fields unset.
                    var previousMonthSalary = salaries.FirstOrDefault(x => x.Updated < salaryDto.Updated);
                    if (previousMonthSalary == null)
                    {
                        Content.Add(salaryDto);
                        continue;
                    }

                    // The change is a fraction of the earlier value: 10000 to 11000 gives 0.1. A
                    // zero earlier value gives 0 instead of dividing by zero.
                    salaryDto.PreviousSalaryTelnelorPct = previousMonthSalary.SalaryTelnelor == decimal.Zero
                        ? decimal.Zero
                        : (salary.SalaryTelnelor - previousMonthSalary.SalaryTelnelor) / previousMonthSalary
                            .SalaryTelnelor;
                    salaryDto.PreviousSalaryNorvatecPct = previousMonthSalary.SalaryNorvatec == decimal.Zero
                        ? decimal.Zero
                        : (salary.SalaryNorvatec - previousMonthSalary.SalaryNorvatec) / previousMonthSalary.SalaryNorvatec;

                    // Picks the most recent record updated at or before one year before this one.
                    // With records 14, 8 and 0 months old, the newest row uses the 8-month record
                    // for the previous change and the 14-month record here.
                    var lastYearSalary = salaries.FirstOrDefault(x => x.Updated <= salary.Updated.AddYears(-1));
                    if (lastYearSalary == null)
                    {
                        Content.Add(salaryDto);
                        continue;
                    }

                    salaryDto.LastYearSalaryTelnelorPct = lastYearSalary.SalaryTelnelor == decimal.Zero
                        ? decimal.Zero
                        : (salary.SalaryTelnelor -
                           lastYearSalary.SalaryTelnelor) / lastYearSalary.SalaryTelnelor;
                    salaryDto.LastYearSalaryNorvatecPct = lastYearSalary.SalaryNorvatec == decimal.Zero
                        ? decimal.Zero
                        : (salary.SalaryNorvatec - lastYearSalary.SalaryNorvatec) / lastYearSalary.SalaryNorvatec;

                    Content.Add(salaryDto);
                }


                // Skips the salary-less row below, which is only for employees without records.
                continue;
            }

            Content.Add(new EmployeeSalaryReportDto
            {
                FullName = p.FullName.ToUpper(),
                Currency = p.EmployeeExtension.CurrencyType.ShortDescription,
                BusinessUnit = p.EmployeeExtension.BusinessUnit?.Description?.ToUpper(),
                Scheme = p.EmployeeExtension.TelnelorUnit?.CommercialName?.ToUpper(),
                Status = p.Status.GetDescription(),
                EntryDate = p.EmployeeExtension.EntryDate,
                PayrollMoveDate = p.EmployeeExtension.PayrollMoveDate,
            });
        }
    }

    public List<EmployeeSalaryReportDto> Content { get; private set; }
}
