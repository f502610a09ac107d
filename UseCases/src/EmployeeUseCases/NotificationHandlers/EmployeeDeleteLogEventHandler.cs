/*
 * Writes an audit record when MediatR publishes an EmployeeDeleteEvent. The handler builds a
 * LogEvent of type Deleted from the event's employee and hands it to the injected event log
 * service for saving.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using System.Text.Json;

namespace UseCases.EmployeeUseCases.NotificationHandlers
{
    public class EmployeeDeleteLogEventHandler : INotificationHandler<EmployeeDeleteEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(EmployeeDeleteEvent notification, CancellationToken cancellationToken)
        {
            // The serialized payload keeps the employee's data as it was carried in the event, so
            // the log still describes the record after the deletion. RegisteredBy comes from
            // DeletedBy, and the summary names the employee by FullName.
            var log = new LogEvent
            {
                EntityId = notification.Employee.Id,
                EntityType = EntityTypeEnum.Employee,
                EventType = EventTypeEnum.Deleted,
                CreatedDate = DateTime.Now,
                EventSummary = $"Se ha eliminado el colaborador {notification.Employee.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Employee),
                RegisteredBy = notification.DeletedBy
            };
            // Handle completes only after Save does, so an exception from Save propagates out of
            // this handler.
            await _logService.Save(log);
        }
    }
}
