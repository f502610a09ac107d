/*
 * Period creation payload that adds Month as a byte and Year as a short.
 */
namespace UseCasesDTOs.ManHoursPeriod;
public class ManHoursPeriodCreateData : ManHoursPeriodCommonEditData
{
    public byte Month { get; set; }
    public short Year { get; set; }
}
