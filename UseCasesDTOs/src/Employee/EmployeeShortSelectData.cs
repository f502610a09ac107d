/*
 * Brief read model of one employee. It has separate name parts; unit, business unit, location and
 * relocation names; and a single Email and CelPhone string in place of the contact objects used by
 * the full employee model.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeShortSelectData
{
    public int Id { get; set; }
    public string Name { get; set; } = null!;
    public string FatherLastName { get; set; } = null!;
    public string ShortName { get; set; } = null!;
    public string MotherLastName { get; set; } = null!;
    public string TelnelorUnit { get; set; } = null!;
    public string BusinessUnit { get; set; } = null!;
    public string Location { get; set; } = null!;
    public string Relocation { get; set; } = null!;
    public string Email { get; set; } = null!;
    public string CelPhone { get; set; } = null!;
}
