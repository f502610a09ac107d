/*
 * Read model for one contract type: the description, plus the id and the status as both text and a
 * byte code.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeContractType;

public class EmployeeContractTypeSelectData : EmployeeContractTypeCommonData
{
    public int Id { get; set; }
    public string Status { get; set; } = null!;
    public byte StatusId { get; set; }
}
