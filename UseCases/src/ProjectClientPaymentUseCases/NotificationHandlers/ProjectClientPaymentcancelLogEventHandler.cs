/*
 * Logs the cancellation of a client payment when a ProjectClientPaymentCanceledEvent is published,
 * saving one LogEvent through IEventLogService. The entry's type is Updated rather than a separate
 * cancel type. Its author is taken from the notification's CanceledBy instead of a RegisteredBy
 * field.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientPaymentUseCases.Notifications;


namespace UseCases.ProjectClientPaymentUseCases.NotificationHandlers
{
    public class ProjectClientPaymentCancelLogEventHandler : INotificationHandler<ProjectClientPaymentCanceledEvent>
    {

        private readonly IEventLogService _logService;

        public ProjectClientPaymentCancelLogEventHandler(
            IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ProjectClientPaymentCanceledEvent notification, CancellationToken cancellationToken)
        {

            // As with the create and delete handlers, LegalDocument.Project must be populated on
            // the payment, or building the summary throws.
            var log = new LogEvent
            {
                EntityType = EntityTypeEnum.ClientPayment,
                EntityId = notification.ClientPayment.Id,
                EventSummary = $"Se ha cancelado un pago del cliente en el proyecto {notification.ClientPayment.LegalDocument.Project.ProjectName} y documento {notification.ClientPayment.LegalDocument.Folio}",
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.ClientPayment),
                RegisteredBy = notification.CanceledBy
            };

            // The save is awaited, so a failure from the log service propagates out of Handle.
            await _logService.Save(log);
        }

    }
}
