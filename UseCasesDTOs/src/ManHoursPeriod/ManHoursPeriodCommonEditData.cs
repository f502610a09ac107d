/*
 * Period fields: Hours as a byte (0 through 255), a due date, and a decimal percent.
 */
namespace UseCasesDTOs.ManHoursPeriod;

public class ManHoursPeriodCommonEditData
{
    public byte Hours { get; set; }
    public DateTime DueDate { get; set; }
    public decimal Percent { get; set; }
}
