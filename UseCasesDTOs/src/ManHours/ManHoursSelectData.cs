/*
 * Adds the employee name, job title and business unit to the project man-hours read data.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursSelectData : ManHoursProjectSelectData
{
    public string EmployeeName { get; set; } = null!;
    public string EmployeeJobTitle { get; set; } = null!;
    public string EmployeeBusinessUnit { get; set; } = null!;
}
