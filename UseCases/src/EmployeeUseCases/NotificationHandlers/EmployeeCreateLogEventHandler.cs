/*
 * Writes an audit record when MediatR publishes an EmployeeCreateEvent. Handle builds a LogEvent
 * from the employee carried in the event, marks it as an Employee creation, and passes it to the
 * injected event log service to be saved.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using System.Text.Json;

namespace UseCases.EmployeeUseCases.NotificationHandlers
{
    public class EmployeeCreateLogEventHandler : INotificationHandler<EmployeeCreateEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(EmployeeCreateEvent notification, CancellationToken cancellationToken)
        {
            // PayloadJson holds the employee as serialized at handling time with default
            // System.Text.Json options. CreatedDate is local server time from DateTime.Now, not
            // UTC. RegisteredBy is the event's CreatedBy.
            var log = new LogEvent
            {
                EntityId = notification.Employee.Id,
                EntityType = EntityTypeEnum.Employee,
                EventType = EventTypeEnum.Created,
                CreatedDate = DateTime.Now,
                EventSummary = $"Se ha creado el colaborador {notification.Employee.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Employee),
                RegisteredBy = notification.CreatedBy
            };
            // Awaiting Save means the returned task completes only after the save finishes, and
            // any exception from Save reaches whoever awaits Handle.
            await _logService.Save(log);
        }
    }
}
