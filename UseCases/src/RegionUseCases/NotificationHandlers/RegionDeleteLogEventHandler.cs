/*
 * Writes an audit entry when a region-deleted notification is published through MediatR. The
 * handler builds a LogEvent marked as a deleted region, with the region serialized to JSON as
 * payload and the notification's DeletedBy as author, then awaits the injected event-log service's
 * Save.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.RegionUseCases.Notifications;

namespace UseCases.RegionUseCases.NotificationHandlers;

public class RegionDeleteLogEventHandler : INotificationHandler<RegionDeletedEvent>
{

    private readonly IEventLogService _logService;

    public RegionDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(RegionDeletedEvent notification, CancellationToken cancellationToken)
    {
        // Serializing the whole region keeps a copy of its data in the log entry alongside its Id.
        var logEvent = new LogEvent
        {
            EntityId = notification.Region.Id,
            EntityType = EntityTypeEnum.Region,
            EventType = EventTypeEnum.Deleted,
            EventSummary = "Se ha eliminado un registro de región",
            PayloadJson = JsonSerializer.Serialize(notification.Region),
            RegisteredBy = notification.DeletedBy
        };
        await _logService.Save(logEvent);
    }
}
