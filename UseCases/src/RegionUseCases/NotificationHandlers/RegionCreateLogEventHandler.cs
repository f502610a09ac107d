/*
 * Writes an audit entry when a region-created notification is published through MediatR. The
 * handler builds a LogEvent marked as a created region, with the region serialized to JSON as
 * payload and the notification's CreatedBy as author, then awaits the injected event-log service's
 * Save.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.RegionUseCases.Notifications;

namespace UseCases.RegionUseCases.NotificationHandlers;

public class RegionCreateLogEventHandler : INotificationHandler<RegionCreatedEvent>
{

    private readonly IEventLogService _logService;

    public RegionCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(RegionCreatedEvent notification, CancellationToken cancellationToken)
    {
        // The payload is the region serialized when the handler runs, so it captures whatever
        // state, including any Id, the region has at that moment.
        var logEvent = new LogEvent
        {
            EntityId = notification.Region.Id,
            EntityType = EntityTypeEnum.Region,
            EventType = EventTypeEnum.Created,
            EventSummary = "Se ha registrado una nueva región",
            PayloadJson = JsonSerializer.Serialize(notification.Region),
            RegisteredBy = notification.CreatedBy
        };
        await _logService.Save(logEvent);
    }
}
