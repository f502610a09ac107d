/*
 * Writes an audit log entry when MediatR publishes a business unit creation event. Handle builds
 * one LogEvent from the notification, tagging it as a created business unit, adding a Spanish
 * summary, a JSON snapshot of the unit and the creating user, then awaits IEventLogService.Save.
 * The handler keeps no state beyond the injected log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;

namespace UseCases.TelnelorBusinessUnitUseCases.NotificationHandlers
{
    public class BusinessUnitCreateLogEventHandler : INotificationHandler<BusinessUnitCreateEvent>
    {
        private readonly IEventLogService _logService;

        public BusinessUnitCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(BusinessUnitCreateEvent notification, CancellationToken cancellationToken)
        {
            // The payload is serialized at this moment, so it records the unit as it was when the
            // event was handled; a null Description leaves the summary as just the prefix, since
            // string concatenation treats null as empty.
            var logEvento = new LogEvent
            {
                EntityId = notification.BusinessUnit.Id,
                EntityType = EntityTypeEnum.TelnelorBusinessUnit,
                EventType = EventTypeEnum.Created,
                EventSummary = "Se ha registrado una nueva unidad de negocio: " + notification.BusinessUnit.Description,
                PayloadJson = JsonSerializer.Serialize(notification.BusinessUnit),
                RegisteredBy = notification.CreatedBy
            };
            // Any exception from Save propagates to the code that published the notification.
            await _logService.Save(logEvento);
        }
    }
}
