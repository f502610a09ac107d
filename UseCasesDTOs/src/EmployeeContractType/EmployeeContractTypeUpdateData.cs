/*
 * Update payload for a contract type: the shared description plus the id to change.
 */
namespace UseCasesDTOs.EmployeeContractType;
public class EmployeeContractTypeUpdateData : EmployeeContractTypeCommonData
{
    public int Id { get; set; }
}
