/*
 * Read model that extends project man-hours select data with cost fields. It adds the scheme, RhId
 * and AccountingId, the hours percentage, both salaries in their currency and in the Usd fields,
 * and the Norvatec subtotal and total.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursExtendedSelectData : ManHoursSelectData
{
    public string EmployeeScheme { get; set; } = null!;
    public string RhId { get; set; } = null!;
    public string AccountingId { get; set; } = null!;
    public decimal PercentHours { get; set; }
    public decimal NorvatecSalary { get; set; }
    public decimal TelnelorSalary { get; set; }
    public string Currency { get; set; } = null!;
    public decimal SalaryTelnelorUsd { get; set; }
    public decimal SalaryNorvatecUsd { get; set; }
    public decimal SubtotalNorvatec { get; set; }
    public decimal TotalNorvatec { get; set; }
}
