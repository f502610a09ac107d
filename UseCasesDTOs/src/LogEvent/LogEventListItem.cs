/*
 * Log entry row: string id, creation time, event and entity type names, a summary and the payload
 * as text.
 */
namespace UseCasesDTOs.LogEvent;
public class LogEventListItem
{
    public string Id { get; set; } = null!;
    public DateTime CreatedDate { get; set; }
    public string EventType { get; set; } = null!;
    public string EntityType { get; set; } = null!;
    public string EventSummary { get; set; } = null!;
    public string Payload { get; set; } = null!;
}
