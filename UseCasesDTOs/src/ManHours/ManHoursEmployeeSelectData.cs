/*
 * Adds the employee id and a list of per-project entries; the list starts null.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursEmployeeSelectData : ManHoursEmployeeListItem
{
    public List<ManHoursProjectListItem> ManHours { get; set; } = null!;
    public int EmployeeId { get; set; }
}
