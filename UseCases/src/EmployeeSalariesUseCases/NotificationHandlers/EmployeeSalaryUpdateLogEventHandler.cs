/*
 * Writes an audit log entry when an employee salary record is updated. It looks up the employee to
 * name them in the summary, serializes the notification's model as the payload, and saves the
 * entry through the event log service.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.EmployeeSalariesUseCases.Notifications;
using BELROREN.Domain.Enums;
using System.Text.Json;

namespace UseCases.EmployeeSalariesUseCases.NotificationHandlers
{
    public class EmployeeSalaryUpdateLogEventHandler : INotificationHandler<EmployeeSalaryUpdateEvent>
    {
        private readonly IEventLogService _logService;
        private readonly ITelnelorReadRepository _repository;

        public EmployeeSalaryUpdateLogEventHandler(IEventLogService logService, ITelnelorReadRepository repository) => (_logService, _repository) = (logService, repository);
        
        public async Task Handle(EmployeeSalaryUpdateEvent notification, CancellationToken cancellationToken)
        {
            // If no employee matches, employee is null and the summary ends with an empty name
            // rather than failing.
            var employee = await _repository.SingleOrDefault<Employee>( u=> u.Id == notification.Model.EmployeeId );

            LogEvent newLogEvent = new()
            {
                EntityId = notification.Model.Id,
                EntityType = EntityTypeEnum.EmployeeSalary,
                EventType = EventTypeEnum.Updated,
                EventSummary = $"Se ha actualizado registro de salarios al colaborador {employee?.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Model),
                RegisteredBy = notification.RegisteredBy
            };

            // Errors from the lookup or the save are not caught here.
            await _logService.Save(newLogEvent);
        }
    }
}
