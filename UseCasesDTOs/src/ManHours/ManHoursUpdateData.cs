/*
 * Man-hours update payload: the common edit fields plus the ManHoursId to change.
 */
namespace UseCasesDTOs.ManHours;
public class ManHoursUpdateData : ManHoursCommonEditData
{
    public int ManHoursId { get; set; }
}
