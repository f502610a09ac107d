/*
 * Writes an audit log entry whenever an issuer is created, deleted or updated. Each of the three
 * handlers receives its notification through MediatR's Publish from the matching interactor. It
 * builds a LogEvent tagged with the issuer's id, the TelnelorIssuer entity type and the matching
 * event type, adds a JSON snapshot of the issuer and the acting user's name, and passes it to the
 * event log service. The handlers share no state beyond their injected service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorIssuerUseCases.Notifications;

namespace UseCases.TelnelorIssuerUseCases.NotificationHandlers;

public class TelnelorIssuerCreateLogEventHandler : INotificationHandler<TelnelorIssuerCreateEvent>
{
    private readonly IEventLogService _logService;

    public TelnelorIssuerCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(TelnelorIssuerCreateEvent notification, CancellationToken cancellationToken)
    {
        // The payload is serialized when the handler runs, so it shows the issuer as the create
        // interactor left it after saving, with its Active status and trimmed fields.
        var logEntity = new LogEvent
        {
            EntityId = notification.TelnelorIssuer.Id,
            EntityType = EntityTypeEnum.TelnelorIssuer,
            EventType = EventTypeEnum.Created,
            EventSummary = "Se ha registrado un nuevo emisor",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorIssuer),
            RegisteredBy = notification.CreatedBy
        };

        await _logService.Save(logEntity);
    }

}

public class TelnelorIssuerDeleteLogEventHandler : INotificationHandler<TelnelorIssuerDeleteEvent>
{
    private readonly IEventLogService _logService;

    public TelnelorIssuerDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(TelnelorIssuerDeleteEvent notification, CancellationToken cancellationToken)
    {
        // For a delete, the snapshot holds the issuer with its status already set to Deleted,
        // because the delete interactor changes the status before publishing.
        var logEntity = new LogEvent
        {
            EntityId = notification.TelnelorIssuer.Id,
            EntityType = EntityTypeEnum.TelnelorIssuer,
            EventType = EventTypeEnum.Deleted,
            EventSummary = "Se ha eliminado un registro de emisor",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorIssuer),
            RegisteredBy = notification.DeletedBy
        };

        await _logService.Save(logEntity);
    }

}

public class TelnelorIssuerUpdateLogEventHandler : INotificationHandler<TelnelorIssuerUpdateEvent>
{
    private readonly IEventLogService _logService;

    public TelnelorIssuerUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(TelnelorIssuerUpdateEvent notification, CancellationToken cancellationToken)
    {
        // RegisteredBy comes from UpdatedBy, the employee full name supplied by the update
        // interactor, and the snapshot carries the new trimmed values.
        var logEntity = new LogEvent
        {
            EntityId = notification.TelnelorIssuer.Id,
            EntityType = EntityTypeEnum.TelnelorIssuer,
            EventType = EventTypeEnum.Updated,
            EventSummary = "Se ha actualizado un registro de emisor",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorIssuer),
            RegisteredBy = notification.UpdatedBy
        };

        await _logService.Save(logEntity);
    }
}
