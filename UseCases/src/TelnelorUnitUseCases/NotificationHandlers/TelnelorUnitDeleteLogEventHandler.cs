/*
 * Reacts to the unit-deleted notification by building an event-log entry marked Deleted and saving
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
/// Registra un evento de eliminación de registro de esquema en el log de eventos
/// </summary> 
public class TelnelorUnitDeleteLogEventHandler : INotificationHandler<TelnelorUnitDeleteEvent>
{
    private readonly IEventLogService _logService;
    public TelnelorUnitDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }
    public async Task Handle(TelnelorUnitDeleteEvent notification, CancellationToken cancellationToken)
    {
        // The serialized payload holds the entity as the delete interactor left it, with Status
        // already set to Deleted, and RegisteredBy takes the name of the user who removed it.
        LogEvent logEvent = new()
        {
            EntityId = notification.TelnelorUnit.Id,
            EntityType = EntityTypeEnum.TelnelorUnit,
            EventType = EventTypeEnum.Deleted,
            EventSummary = "Se ha eliminado un registro de esquema",
            PayloadJson = JsonSerializer.Serialize(notification.TelnelorUnit),
            RegisteredBy = notification.DeletedBy
        };
        await _logService.Save(logEvent);
    }
}
