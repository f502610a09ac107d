/*
 * Log query filter: one entity's type code (a short) and id, plus start and end dates.
 */
namespace UseCasesDTOs.LogEvent;
public class LogEventFilterData
{
    public short EntityType { get; set; }
    public int EntityId { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
}
