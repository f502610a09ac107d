/*
 * Flat man-hours report row. It holds the period, project name and number, employee name and
 * number, scheme, the business units of both project and employee, and the project region. It also
 * holds hours and hours percentage, the currency short name, both salaries natively and in the Usd
 * fields, and the Norvatec subtotal and total.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursReportListItem
{
    public string Period { get; set; } = null!;
    public string ProjectName { get; set; } = null!;
    public string ProjectNo { get; set; } = null!;
    public string EmployeeName { get; set; } = null!;
    public string EmployeeNo { get; set; } = null!;
    public string SchemeShortName { get; set; } = null!;
    public string ProjectBusinessUnitName { get; set; } = null!;
    public string EmployeeBusinessUnitName { get; set; } = null!;
    public string ProjectRegion { get; set; } = null!;
    public decimal Hours { get; set; }
    public decimal HoursPercentage { get; set; }
    public string CurrencyShortName { get; set; } = null!;
    public decimal NorvatecSalary { get; set; }
    public decimal TelnelorSalary { get; set; }
    public decimal SalaryTelnelorUsd { get; set; }
    public decimal SalaryNorvatecUsd { get; set; }
    public decimal SubtotalNorvatec { get; set; }
    public decimal TotalNorvatec { get; set; }
}
