/*
 * Turns each published departure-edit notification into one Employee audit entry, stamped with
 * local time, and saves it through the injected log service. The id, name and payload all come
 * from the departure record the event carries, while the author comes from the event's
 * RegisteredBy.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using System.Text.Json;

namespace UseCases.EmployeeUseCases.NotificationHandlers
{
    /// <summary>
    /// Editing a departure is logged with the same Deregister event type and summary as the
    /// original departure.
    /// </summary>
    public class EmployeeDeregisterEditLogEventHandler : INotificationHandler<EmployeeDeregisterEditEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeDeregisterEditLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(EmployeeDeregisterEditEvent notification, CancellationToken cancellationToken)
        {
            // The payload is the serialized departure record, not the employee. A null Employee on
            // that record would throw while the summary is built, before anything is saved.
            var log = new LogEvent
            {
                EntityId = notification.Deregister.EmployeeId,
                EntityType = EntityTypeEnum.Employee,
                EventType = EventTypeEnum.Deregistered,
                CreatedDate = DateTime.Now,
                EventSummary = $"Se ha dado de baja el colaborador {notification.Deregister.Employee.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Deregister),
                RegisteredBy = notification.RegisteredBy
            };
            // Awaited so a save failure reaches the publisher.
            await _logService.Save(log);
        }
    }
}
