/*
 * Turns a payment-updated notification into one audit entry whose summary names the project and
 * document and whose payload is the updated payment serialized to JSON.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientPaymentUseCases.Notifications;


namespace UseCases.ProjectClientPaymentUseCases.NotificationHandlers
{
    /// <summary>
    /// MediatR calls this handler when a payment is updated. It records an Update entry that shares
    /// its event type with cancellations.
    /// </summary>
    public class ProjectClientPaymentUpdateLogEventHandler : INotificationHandler<ProjectClientPaymentUpdatedEvent>
    {

        private readonly IEventLogService _logService;

        public ProjectClientPaymentUpdateLogEventHandler(
            IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ProjectClientPaymentUpdatedEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads ClientPayment.LegalDocument.Project, so an update published
            // without both loaded throws here before anything is saved. EntityId ties this entry
            // to the payment's other entries.
            var log = new LogEvent
            {
                EntityType = EntityTypeEnum.ClientPayment,
                EntityId = notification.ClientPayment.Id,
                EventSummary = $"Se ha actualizado un pago del cliente en el proyecto {notification.ClientPayment.LegalDocument.Project.ProjectName} y documento {notification.ClientPayment.LegalDocument.Folio}",
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.ClientPayment),
                RegisteredBy = notification.RegisteredBy
            };

            // Any exception from the save goes back to whoever published the event.
            await _logService.Save(log);
        }

    }
}
