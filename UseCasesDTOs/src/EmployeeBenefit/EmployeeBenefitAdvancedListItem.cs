/*
 * List row for an employee benefit, adding no members to its select data.
 */
using UseCasesDTOs._Common;

namespace UseCasesDTOs.EmployeeBenefit;

public class EmployeeBenefitAdvancedListItem : EmployeeBenefitSelectData
{
}
