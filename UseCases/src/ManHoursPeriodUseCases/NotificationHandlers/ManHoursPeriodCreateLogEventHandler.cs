/*
 * Records the creation of a man-hours period as one audit log entry, built from the created-period
 * notification and saved through the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Notifications;

namespace UseCases.ManHoursPeriodUseCases.NotificationHandlers
{
    public class ManHoursPeriodCreateLogEventHandler(
        IEventLogService logService) : INotificationHandler<ManHoursPeriodCreatedEvent>
    {
        private readonly IEventLogService _logService = logService;

        public async Task Handle(ManHoursPeriodCreatedEvent notification, CancellationToken cancellationToken)
        {
            // The summary names the period's Period value, the payload is the full period
            // serialized with System.Text.Json defaults, and RegisteredBy takes the notification's
            // creator.
            var log = new LogEvent
            {
                EntityId = notification.ManHoursPeriod.Id,
                EntityType = EntityTypeEnum.ManHoursPeriod,
                EventType = EventTypeEnum.Created,
                EventSummary = $"Se ha registrado el periodo {notification.ManHoursPeriod.Period}",
                PayloadJson = JsonSerializer.Serialize(notification.ManHoursPeriod),
                RegisteredBy = notification.CreatedBy
            };

            await _logService.Save(log);
        }
    }
}
