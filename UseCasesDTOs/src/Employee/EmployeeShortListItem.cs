/*
 * Compact employee row: id, full name, and the unit, business unit and location names.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeShortListItem
{
    public int Id { get; set; }
    public string FullName { get; set; } = null!;
    public string TelnelorUnit { get; set; } = null!;
    public string TelnelorBusinessUnit { get; set; } = null!;
    public string Location { get; set; } = null!;
}
