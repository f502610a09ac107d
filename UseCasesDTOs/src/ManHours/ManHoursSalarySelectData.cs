/*
 * Salary read model for man hours: the update fields plus the employee name, scheme, RhId,
 * business unit, job title and currency name.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursSalarySelectData : ManHoursSalaryUpdateData
{
    public string EmployeeName { get; set; } = null!;
    public string EmployeeScheme { get; set; } = null!;
    public string RhId { get; set; } = null!;
    public string EmployeeBusinessUnit { get; set; } = null!;
    public string EmployeeJobTitle { get; set; } = null!;
    public string Currency { get; set; } = null!;
}
