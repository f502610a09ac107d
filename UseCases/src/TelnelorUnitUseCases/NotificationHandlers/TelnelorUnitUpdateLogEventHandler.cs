/*
 * Reacts to the unit-updated notification by building an event-log entry marked Updated and saving
 * it through the event log service, which is its only state.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorUnitUseCases.Notifications;

namespace UseCases.TelnelorUnitUseCases.NotificationHandlers;
/// <summary>
/// Registra un evento de actualización de registro de esquema en el log de eventos
/// </summary> 
public class TelnelorUnitUpdateLogEventHandler : INotificationHandler<TelnelorUnitUpdateEvent>
{
    private readonly IEventLogService _logService;
    public TelnelorUnitUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(TelnelorUnitUpdateEvent notification, CancellationToken cancellationToken)
    {
        // The payload is the unit after the interactor has overwritten its names, so the entry
        // records the new values rather than the old ones, and RegisteredBy takes the updating
        // user's full name.
        LogEvent logEvent = new()
        {
            EntityId = notification.TelnelorUnit.Id,
            EntityType = EntityTypeEnum.TelnelorUnit,
            EventType = EventTypeEnum.Updated,
            EventSummary = "Se ha actualizado un registro de esquema",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorUnit),
            RegisteredBy = notification.UpdatedBy
        };
        await _logService.Save(logEvent);
    }
}
