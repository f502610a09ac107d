/*
 * Man-hours row for one employee: employee and leader names, decimal hours, and a status byte
 * code.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursEmployeeListItem
{
    public int Id { get; set; }
    public string EmployeeName { get; set; } = null!;
    public string Leader { get; set; } = null!;
    public decimal Hours { get; set; }
    public byte StatusId { get; set; }
}
