/*
 * Employee row with id and full name, plus the business unit name and id and the job title.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeForManHoursListItem : EmployeeSimpleListItem
{
    public string BusinessUnit { get; set; } = null!;
    public string JobTitle { get; set; } = null!;
    public int BusinessUnitId { get; set; }
}
