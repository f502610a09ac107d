/*
 * Row for a list of deregistered employees: employee id, full name, unit and business unit names,
 * deregister type text and date.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeDeregisterListItem
{
    public int EmployeeId { get; set; }
    public string FullName { get; set; } = null!;
    public string TelnelorUnit { get; set; } = null!;
    public string TelnelorBusinessUnit { get; set; } = null!;
    public string DeregisterType { get; set; } = null!;
    public DateTime DeregisterDate { get; set; }
}
