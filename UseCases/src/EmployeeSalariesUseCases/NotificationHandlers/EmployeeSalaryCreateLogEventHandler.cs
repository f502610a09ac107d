/*
 * Records an audit entry when salaries are created. MediatR calls Handle for each published
 * EmployeeSalaryCreateEvent, and Handle turns the event's salary record, employee name and
 * registering user into a LogEvent that IEventLogService stores.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.EmployeeSalariesUseCases.Notifications;

namespace UseCases.EmployeeSalariesUseCases.NotificationHandlers
{
    public class EmployeeSalaryCreateLogEventHandler : INotificationHandler<EmployeeSalaryCreateEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeSalaryCreateLogEventHandler(IEventLogService logService)
        {
            this._logService = logService;
        }

        public async Task Handle(EmployeeSalaryCreateEvent notification, CancellationToken cancellationToken)
        {
            var logEvent = new LogEvent()
            {
                EntityId = notification.Model.Id,
                EntityType = EntityTypeEnum.EmployeeSalary,
                EventType = EventTypeEnum.Created,
                EventSummary = $"Se ha registrado nuevos salarios al colaborador {notification.EmployeeName}",
                PayloadJson = JsonSerializer.Serialize(notification.Model),
                RegisteredBy = notification.RegisteredBy
            };

            await this._logService.Save(logEvent);
        }
    }
}
