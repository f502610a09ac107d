/*
 * Reacts to the unit-created notification published through MediatR by building an event-log entry
 * for the new unit and saving it through the injected event log service, which is its only state.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorUnitUseCases.Notifications;

namespace UseCases.TelnelorUnitUseCases.NotificationHandlers;
/// <summary>
/// Registra un evento de creación de esquema en el log de eventos
/// </summary> 
public class TelnelorUnitCreateLogEventHandler : INotificationHandler<TelnelorUnitCreateEvent>
{
    private readonly IEventLogService _logService;
    public TelnelorUnitCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(TelnelorUnitCreateEvent notification, CancellationToken cancellationToken)
    {
        // The entity is serialized to JSON as the payload, so the entry keeps its field values as
        // they stand when the handler runs, and RegisteredBy takes the creator's full name carried
        // by the notification.
        LogEvent logEvent = new()
        {
            EntityId = notification.TelnelorUnit.Id,
            EntityType = EntityTypeEnum.TelnelorUnit,
            EventType = EventTypeEnum.Created,
            EventSummary = "Se ha registrado un nuevo esquema",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorUnit),
            RegisteredBy = notification.CreatedBy
        };
        await _logService.Save(logEvent);
    }
}
