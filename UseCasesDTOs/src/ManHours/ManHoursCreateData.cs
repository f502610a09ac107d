/*
 * Create payload that adds the period and the status code to the shared man-hours fields.
 */
namespace UseCasesDTOs.ManHours;

public class ManHoursCreateData : ManHoursCommonEditData
{
    public int ManHoursPeriodId { get; set; }
    public byte StatusId { get; set; }
}
