/*
 * Writes an audit entry when a region-updated notification is published through MediatR. The
 * handler builds a LogEvent marked as an updated region, with the region serialized to JSON as
 * payload and the notification's UpdatedBy as author, then awaits the injected event-log service's
 * Save.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.RegionUseCases.Notifications;

namespace UseCases.RegionUseCases.NotificationHandlers;

public class RegionUpdateLogEventHandler : INotificationHandler<RegionUpdatedEvent>
{

    private readonly IEventLogService _logService;

    public RegionUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(RegionUpdatedEvent notification, CancellationToken cancellationToken)
    {
        // Only the region as carried by the notification is serialized, so the entry holds one
        // state and no separate before-and-after values.
        var logEvent = new LogEvent
        {
            EntityId = notification.Region.Id,
            EntityType = EntityTypeEnum.Region,
            EventType = EventTypeEnum.Updated,
            EventSummary = "Se ha actualizado un registro de región",
            PayloadJson = JsonSerializer.Serialize(notification.Region),
            RegisteredBy = notification.UpdatedBy
        };
        await _logService.Save(logEvent);
    }
}
