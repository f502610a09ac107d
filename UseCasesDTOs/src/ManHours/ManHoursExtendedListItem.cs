/*
 * Man-hours row extended with cost data. It holds the employee's business unit and scheme; the
 * project, sub-director and pending balance; the hours and their percentage; both salaries with
 * the currency name and in the Usd fields; and the Norvatec subtotal and total. Every amount is
 * decimal, which keeps money values exact in base ten.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursExtendedListItem
{
    public int Id { get; set; }
    public string EmployeeName { get; set; } = null!;
    public string EmployeeBusinessUnit { get; set; } = null!;
    public string EmployeeScheme { get; set; } = null!;
    public string ProjectName { get; set; } = null!;
    public string SubDirector { get; set; } = null!;
    public decimal PendingBalance { get; set; }
    public decimal Hours { get; set; }
    public byte StatusId { get; set; }
    public decimal PercentHours { get; set; }
    public decimal NorvatecSalary { get; set; }
    public decimal TelnelorSalary { get; set; }
    public string Currency { get; set; } = null!;
    public decimal SalaryTelnelorUsd { get; set; }
    public decimal SalaryNorvatecUsd { get; set; }
    public decimal SubtotalNorvatec { get; set; }
    public decimal TotalNorvatec { get; set; }
}
