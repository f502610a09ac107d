/*
 * Holds the description field shared by the benefit select and update models.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeBenefit;

public class EmployeeBenefitCommonEditableData
{
    public string Description { get; set; } = null!;
}
