/*
 * Project man-hours row that adds the employee, leader and director names.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursListItem : ManHoursProjectListItem
{
    public string EmployeeName { get; set; } = null!;
    public string Leader { get; set; } = null!;
    public string Director { get; set; } = null!;
}
