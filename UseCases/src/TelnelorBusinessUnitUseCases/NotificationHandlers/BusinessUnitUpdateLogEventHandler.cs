/*
 * Logs business unit updates: MediatR hands each BusinessUnitUpdateEvent to Handle, which fills a
 * LogEvent with the unit's id, the business unit entity type, an update event type, a Spanish
 * summary and UpdatedBy, then awaits IEventLogService.Save.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;

namespace UseCases.TelnelorBusinessUnitUseCases.NotificationHandlers;

public class BusinessUnitUpdateLogEventHandler : INotificationHandler<BusinessUnitUpdateEvent>
{
    private readonly IEventLogService _logService;

    public BusinessUnitUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(BusinessUnitUpdateEvent notification, CancellationToken cancellationToken)
    {
        // The payload stores the unit's state as serialized now; a null Description leaves the
        // summary as the bare prefix.
        var logEvento = new LogEvent
        {
            EntityId = notification.BusinessUnit.Id,
            EntityType = EntityTypeEnum.TelnelorBusinessUnit,
            EventType = EventTypeEnum.Updated,
            EventSummary = "Se ha actualizado la unidad de negocio: " + notification.BusinessUnit.Description,
            PayloadJson = JsonSerializer.Serialize(notification.BusinessUnit),
            RegisteredBy = notification.UpdatedBy
        };
        // Exceptions from Save are not handled and surface to the publisher.
        await _logService.Save(logEvento);
    }
}
