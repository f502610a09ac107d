/*
 * Writes an audit record when MediatR publishes an EmployeeSetActiveEvent. Handle turns the
 * event's employee into a LogEvent of type Activated and saves it through the injected event log
 * service. The constructor also receives a read repository, but Handle does not call it.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using System.Text.Json;

namespace UseCases.EmployeeUseCases.NotificationHandlers
{
    public class EmployeeSetActiveLogEventHandler : INotificationHandler<EmployeeSetActiveEvent>
    {
        private readonly ITelnelorReadRepository _repository;
        private readonly IEventLogService _logService;

        public EmployeeSetActiveLogEventHandler(ITelnelorReadRepository repository, IEventLogService logService)
        {
            _repository = repository;
            _logService = logService;
        }

        public async Task Handle(EmployeeSetActiveEvent notification, CancellationToken cancellationToken)
        {
            // The entity is identified by the employee's Id and typed as Employee. PayloadJson is
            // a JSON snapshot of the employee taken when the event is handled. RegisteredBy comes
            // from ActivatedBy. CreatedDate uses local time from DateTime.Now.
            var log = new LogEvent
            {
                EntityId = notification.Employee.Id,
                EntityType = EntityTypeEnum.Employee,
                EventType = EventTypeEnum.Activated,
                CreatedDate = DateTime.Now,
                EventSummary = $"Se ha activado el colaborador {notification.Employee.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Employee),
                RegisteredBy = notification.ActivatedBy
            };
            // Awaited, so the handler's task completes only once the log entry is saved, and
            // failures from Save reach the caller.
            await _logService.Save(log);
        }
    }
}
