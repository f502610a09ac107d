/*
 * Employee update payload: the common fields, the target id and optional extra profile ids.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeUpdateData : EmployeeCommonEditableData
{
    public int Id { get; set; }
    public IEnumerable<int>? ExtraProfiles { get; set; }
}
