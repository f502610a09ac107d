/*
 * Salary read model that adds the record id and four decimal percentages. There is a previous
 * figure and a last-year figure for each of the two salaries.
 */
namespace UseCasesDTOs.EmployeeSalaries;
public class EmployeeSalaryDto : EmployeeSalaryCommonDto
{
    public int Id { get; set; }
    public decimal PreviousSalaryTelnelorPct { get; set; }
    public decimal LastYearSalaryTelnelorPct { get; set; }
    public decimal PreviousSalaryNorvatecPct { get; set; }
    public decimal LastYearSalaryNorvatecPct { get; set; }
}
