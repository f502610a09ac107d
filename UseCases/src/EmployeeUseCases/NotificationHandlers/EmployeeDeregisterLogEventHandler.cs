/*
 * Converts each departure notification into a single Employee audit entry of type Deregistered,
 * stamped with local time, and saves it through the injected log service.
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
    /// Here the event carries a departure record rather than an employee, so the id and name are
    /// reached through it.
    /// </summary>
    public class EmployeeDeregisterLogEventHandler : INotificationHandler<EmployeeDeregisterEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeDeregisterLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(EmployeeDeregisterEvent notification, CancellationToken cancellationToken)
        {
            // The notification's Employee property holds the departure record. The id is its
            // EmployeeId, and the name is read through its nested Employee, which throws if null.
            // The author is the event's DeregisteredBy rather than anything on the record.
            var log = new LogEvent
            {
                EntityId = notification.Employee.EmployeeId,
                EntityType = EntityTypeEnum.Employee,
                EventType = EventTypeEnum.Deregistered,
                CreatedDate = DateTime.Now,
                EventSummary = $"Se ha dado de baja el colaborador {notification.Employee.Employee.FullName}",
                PayloadJson = JsonSerializer.Serialize(notification.Employee),
                RegisteredBy = notification.DeregisteredBy
            };
            // Awaited so a failing save propagates to the publisher.
            await _logService.Save(log);
        }
    }
}
