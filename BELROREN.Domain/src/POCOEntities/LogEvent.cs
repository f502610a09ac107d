/*
 * Describes one logged event on an entity, identified by EntityType plus EntityId, with a summary,
 * an optional binary or JSON payload, and the registrant.
 */
using System;
using BELROREN.Domain.Enums;

namespace BELROREN.Domain.POCOEntities;

public class LogEvent
{
    public EventTypeEnum EventType { get; set; }
    public EntityTypeEnum EntityType { get; set; }
    public int EntityId { get; set; }

    public string EventSummary { get; set; }

    public byte[] Payload { get; set; }
        
    public string PayloadJson { get; set; }

    public string RegisteredBy { get; set; }

    /// <summary>
    /// Defaults to a new GUID in "N" format (32 hex digits, no hyphens), so each instance gets its
    /// own string key.
    /// </summary>
    public string Id { get; set; } = Guid.NewGuid().ToString("N");

    public DateTime CreatedDate { get; set; } = DateTime.Now;
}
