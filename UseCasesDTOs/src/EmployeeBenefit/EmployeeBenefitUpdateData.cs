/*
 * Update payload for a benefit: the shared description plus the id of the record to change.
 */
namespace UseCasesDTOs.EmployeeBenefit;
public class EmployeeBenefitUpdateData : EmployeeBenefitCommonEditableData
{
    public int Id { get; set; }
}
