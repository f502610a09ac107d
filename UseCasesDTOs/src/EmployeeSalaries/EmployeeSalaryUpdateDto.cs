/*
 * Salary update payload: the common salary fields plus the record id.
 */
namespace UseCasesDTOs.EmployeeSalaries;
public class EmployeeSalaryUpdateDto : EmployeeSalaryCommonDto
{
    public int Id { get; set; }
}
