/*
 * Turns a sequence of employees into a flat list of report rows, one per employee, in input order.
 * Handle builds every row in a single projection and stores the list in Content, which callers
 * read afterward. Text fields are upper-cased, and each date also gets a yyyy-MM-dd string copy.
 * Missing related records give null fields rather than exceptions.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases._Common.Ports;
using UseCasesDTOs.Reports;

namespace Presenters.ReportPresenters;

public class EmployeeListReportPresenter : IPresenter<IEnumerable<Employee>, List<EmployeeListReportDto>>
{
    public void Handle(IEnumerable<Employee> response)
    {
        // Salary fields use the salary record with the latest Updated value. DefaultIfEmpty
        // supplies a blank EmployeeSalary so MaxBy still has an element when the list is empty. A
        // missing EmployeeExtension makes the whole chain null, which ?? turns into zero.
        // SalaryDifference is the absolute gap: Telnelor 12000 and Norvatec 15000 give 3000. The
        // job title gets its level appended in parentheses unless EmployeeJobLevelId is 0. With no
        // extension, that comparison is false, so the interpolated form is used with both parts
        // empty.
        Content = response
            .Select(p => new EmployeeListReportDto
            {
                Name = p.Name?.ToUpper(),
                FatherLastName = p.FatherLastName?.ToUpper(),
                MotherLastName = p.MotherLastName?.ToUpper(),
                IdRH = p.EmployeeExtension?.IdRH?.ToUpper(),
                SalaryTelnelor = p.EmployeeExtension?.Salaries.DefaultIfEmpty(new EmployeeSalary())
                    .MaxBy(x => x.Updated).SalaryTelnelor ?? decimal.Zero,
                SalaryNorvatec = p.EmployeeExtension?.Salaries.DefaultIfEmpty(new EmployeeSalary())
                    .MaxBy(x => x.Updated).SalaryNorvatec ?? decimal.Zero,
                SalaryDifference = Math.Abs((p.EmployeeExtension?.Salaries.DefaultIfEmpty(new EmployeeSalary())
                                                .MaxBy(x => x.Updated).SalaryTelnelor ?? decimal.Zero) -
                                            (p.EmployeeExtension?.Salaries.DefaultIfEmpty(new EmployeeSalary())
                                                .MaxBy(x => x.Updated).SalaryNorvatec ?? decimal.Zero)),
                TelnelorUnit = p.EmployeeExtension?.TelnelorUnit?.CommercialName?.ToUpper(),
                BusinessUnit = p.EmployeeExtension?.BusinessUnit?.Description?.ToUpper(),
                EntryDate = p.EmployeeExtension?.EntryDate,
                EntryDateFormatted = p.EmployeeExtension?.EntryDate.ToString("yyyy-MM-dd"),
                PayrollMoveDate = p.EmployeeExtension?.PayrollMoveDate,
                PayrollMoveDateFormatted = p.EmployeeExtension?.PayrollMoveDate?.ToString("yyyy-MM-dd"),
                DifferentialScheme = p.EmployeeExtension?.DifferentialScheme?.CommercialName?.ToUpper(),
                Location = p.EmployeeExtension?.Location?.ToUpper(),
                Relocation = p.EmployeeExtension?.Relocation?.ToUpper(),
                EmployeeJobTitleLevel = (p.EmployeeExtension?.EmployeeJobLevelId == 0)
                    ? p.EmployeeExtension?.EmployeeJobTitle?.Description?.ToUpper()
                    : $"{p.EmployeeExtension?.EmployeeJobTitle?.Description?.ToUpper()} ({p.EmployeeExtension?.EmployeeJobLevel?.Description?.ToUpper()})",
                TelnelorTemporalEmail = p.EmployeeExtension?.TemporalEmail,
                TelnelorEmail = p.TelnelorContactInfo?.Email,
                TelnelorPhone = p.TelnelorContactInfo?.CellPhone,
                SavingFunds = p.EmployeeExtension?.SavingFund?.ToUpper(),
                ContractType = p.EmployeeExtension?.ContractType?.Description?.ToUpper(),
                ContractDue = p.EmployeeExtension?.ContractDue,
                ContractDueFormatted = p.EmployeeExtension?.ContractDue?.ToString("yyyy-MM-dd"),
                Benefit = p.EmployeeExtension?.Benefit?.Description?.ToUpper(),
                FuelCard = p.EmployeeExtension?.FuelCard,
                RiskImss = p.EmployeeExtension?.RiskImss,
                RiskSyndicate = p.EmployeeExtension?.RiskSyndicate,
                CurrencyType = p.EmployeeExtension?.CurrencyType?.ShortDescription?.ToUpper(),
                Status = p.Status.GetDescription(),
                DeregisterDate = p.DeregisteredEmployee?.DeregisterDate,
                DeregisterDateFormatted = p.DeregisteredEmployee?.DeregisterDate.ToString("yyyy-MM-dd")
            }).ToList();
    }

    /// <summary>
    /// Null until Handle runs; it then holds only the rows from the latest call.
    /// </summary>
    public List<EmployeeListReportDto> Content { get; private set; }
}
