/*
 * Writes an audit entry when an employee benefit update notification is published. The handler
 * builds an Updated LogEvent for the EmployeeBenefit entity type, credits the notification's
 * UpdatedBy user, and saves the entry through the event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using UseCases.EmployeeBenefitUseCases.Notifications;

namespace UseCases.EmployeeBenefitUseCases.NotificationHandlers
{
    public class EmployeeBenefitUpdateLogEventHandler : INotificationHandler<EmployeeBenefitUpdateEvent>
    {
        private readonly IEventLogService _logService;

        public EmployeeBenefitUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(EmployeeBenefitUpdateEvent notification, CancellationToken cancellationToken)
        {

            var log = new LogEvent()
            {
                EntityId=notification.EmployeeBenefit.Id,
                EntityType=EntityTypeEnum.EmployeeBenefit,
                EventType=EventTypeEnum.Updated,
                EventSummary="Se ha actualizado un registro de beneficio de colaborador",
                PayloadJson=JsonSerializer.Serialize(notification.EmployeeBenefit),
                RegisteredBy=notification.UpdatedBy
            };
            await _logService.Save(log);

        }
    }
}
