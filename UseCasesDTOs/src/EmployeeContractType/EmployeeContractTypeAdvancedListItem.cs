using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeContractType;

/// <summary>
/// List row for a contract type, adding no members to its select data.
/// </summary>
public class EmployeeContractTypeAdvancedListItem : EmployeeContractTypeSelectData
{
}
