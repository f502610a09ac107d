/*
 * Holds the description field shared by the contract type select and update models.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeContractType;

public class EmployeeContractTypeCommonData
{
    public string Description { get; set; } = null!;
}
