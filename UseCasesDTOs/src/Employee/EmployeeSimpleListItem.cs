/*
 * Minimal employee row with id and full name; EmployeeForManHoursListItem builds on it.
 */
namespace UseCasesDTOs.Employee;

public class EmployeeSimpleListItem
{
    public int Id { get; set; }
    public string FullName { get; set; } = null!;
}
