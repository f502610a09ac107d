/*
 * Records an audit entry when a business unit deletion event is published through MediatR. Handle
 * copies the unit's id, marks the entry as a deletion of a business unit, builds a Spanish summary
 * with the description, serializes the unit to JSON and credits DeletedBy, then awaits the
 * injected log service's Save.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;

namespace UseCases.TelnelorBusinessUnitUseCases.NotificationHandlers;

public class BusinessUnitDeleteLogEventHandler : INotificationHandler<BusinessUnitDeleteEvent>
{
    private readonly IEventLogService _logService;

    public BusinessUnitDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(BusinessUnitDeleteEvent notification, CancellationToken cancellationToken)
    {
        // The JSON snapshot keeps the deleted unit's data in the log; a null Description yields a
        // summary with only the prefix.
        var logEvento = new LogEvent
        {
            EntityId = notification.BusinessUnit.Id,
            EntityType = EntityTypeEnum.TelnelorBusinessUnit,
            EventType = EventTypeEnum.Deleted,
            EventSummary = "Se ha eliminado la unidad de negocio: " + notification.BusinessUnit.Description,
            PayloadJson = JsonSerializer.Serialize(notification.BusinessUnit),
            RegisteredBy = notification.DeletedBy
        };
        // Save failures are not caught here, so they reach the publisher.
        await _logService.Save(logEvento);
    }
}
