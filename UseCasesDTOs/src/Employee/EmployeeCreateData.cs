/*
 * Employee creation payload: the common fields plus an optional sequence of extra profile ids.
 */
namespace UseCasesDTOs.Employee;
public class EmployeeCreateData : EmployeeCommonEditableData
{
    public IEnumerable<int>? ExtraProfiles { get; set; }
}
