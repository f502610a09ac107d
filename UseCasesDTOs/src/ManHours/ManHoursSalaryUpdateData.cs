/*
 * Salary update payload: record id, the SalaryCw and SalaryNorvatec amounts, and the currency type
 * id.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursSalaryUpdateData
{
    public int Id { get; set; }
    public decimal SalaryCw { get; set; }
    public decimal SalaryNorvatec { get; set; }
    public int CurrencyTypeId { get; set; }
}
