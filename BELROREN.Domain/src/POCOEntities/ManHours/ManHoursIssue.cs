/*
 * Extends Issue with a link to one ManHours record.
 */
namespace BELROREN.Domain.POCOEntities.ManHours;

public class ManHoursIssue : Issue
{
    public int ManHoursId { get; set; }
    public ManHours? ManHours { get; set; }
}
