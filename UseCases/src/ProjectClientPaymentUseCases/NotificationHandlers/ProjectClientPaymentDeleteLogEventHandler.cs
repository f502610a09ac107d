/*
 * Records an audit LogEvent of type Deleted when a ProjectClientPaymentDeletedEvent is published,
 * and stores it through IEventLogService. The handler reads the deleted payment and its
 * registering user from the notification and builds one log entry per event.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientPaymentUseCases.Notifications;


namespace UseCases.ProjectClientPaymentUseCases.NotificationHandlers
{
    public class ProjectClientPaymentDeleteLogEventHandler : INotificationHandler<ProjectClientPaymentDeletedEvent>
    {

        private readonly IEventLogService _logService;

        public ProjectClientPaymentDeleteLogEventHandler(
            IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ProjectClientPaymentDeletedEvent notification, CancellationToken cancellationToken)
        {

            // The payment object must still carry its LegalDocument and Project after deletion,
            // because the summary and the serialized payload are both built from it.
            var log = new LogEvent
            {
                EntityType = EntityTypeEnum.ClientPayment,
                EntityId = notification.ClientPayment.Id,
                EventSummary = $"Se ha eliminado un pago del cliente en el proyecto {notification.ClientPayment.LegalDocument.Project.ProjectName} y documento {notification.ClientPayment.LegalDocument.Folio}",
                EventType = EventTypeEnum.Deleted,
                PayloadJson = JsonSerializer.Serialize(notification.ClientPayment),
                RegisteredBy = notification.RegisteredBy
            };

            // Awaited, so a failed save surfaces to whoever published the event.
            await _logService.Save(log);
        }

    }
}
