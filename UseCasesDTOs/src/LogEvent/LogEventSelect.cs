/*
 * Read model for one log entry, built on the list row.
 */
namespace UseCasesDTOs.LogEvent;
public class LogEventSelect : LogEventListItem
{
    public string Payload { get; set; } = null!;
}
