/*
 * Period update payload: the editable fields plus the period id.
 */
namespace UseCasesDTOs.ManHoursPeriod;
public class ManHoursPeriodUpdateData : ManHoursPeriodCommonEditData
{
    public int Id { get; set; }
}
