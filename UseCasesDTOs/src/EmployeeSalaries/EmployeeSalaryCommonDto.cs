/*
 * Salary fields shared by the salary models: the employee id, two decimal salaries and the time of
 * the last update.
 */
namespace UseCasesDTOs.EmployeeSalaries;
public class EmployeeSalaryCommonDto
{
    public int EmployeeId { get; set; }
    public decimal SalaryTelnelor { get; set; }
    public decimal SalaryNorvatec { get; set; }
    public DateTime Updated { get; set; }
}
