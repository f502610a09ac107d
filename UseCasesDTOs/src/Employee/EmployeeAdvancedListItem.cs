/*
 * Flat row for an employee list. It holds the id, HR id and name parts. Unit, business unit and
 * location come as display strings rather than ids, and the status appears both as text and as a
 * byte code.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeAdvancedListItem
{
    public int Id { get; set; }
    public string IdRH { get; set; } = null!;
    public string Name { get; set; } = null!;
    public string FatherLastName { get; set; } = null!;
    public string MotherLastName { get; set; } = null!;
    public string TelnelorUnit { get; set; } = null!;
    public string TelnelorBusinessUnit { get; set; } = null!;
    public string Location { get; set; } = null!;
    public string Status { get; set; } = null!;
    public byte StatusId { get; set; }
}
