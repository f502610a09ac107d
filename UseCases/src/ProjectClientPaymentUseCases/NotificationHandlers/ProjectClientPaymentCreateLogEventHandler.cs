/*
 * Turns a client-payment-created notification into an audit LogEvent and saves it through the
 * injected IEventLogService. MediatR calls Handle for each published
 * ProjectClientPaymentCreatedEvent. The handler keeps no state of its own besides the log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientPaymentUseCases.Notifications;


namespace UseCases.ProjectClientPaymentUseCases.NotificationHandlers
{
    public class ProjectClientPaymentCreateLogEventHandler : INotificationHandler<ProjectClientPaymentCreatedEvent>
    {

        private readonly IEventLogService _logService;

        public ProjectClientPaymentCreateLogEventHandler(
            IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ProjectClientPaymentCreatedEvent notification, CancellationToken cancellationToken)
        {

            // The summary reads ClientPayment.LegalDocument.Project, so the payment must arrive
            // with those navigation properties loaded. A null anywhere in that chain throws before
            // any log is saved. The full payment is serialized as the payload.
            var log = new LogEvent
            {
                EntityType = EntityTypeEnum.ClientPayment,
                EntityId = notification.ClientPayment.Id,
                EventSummary = $"Se ha creado una planificación de pago del cliente en el proyecto {notification.ClientPayment.LegalDocument.Project.ProjectName} y documento {notification.ClientPayment.LegalDocument.Folio}",
                EventType = EventTypeEnum.Created,
                PayloadJson = JsonSerializer.Serialize(notification.ClientPayment),
                RegisteredBy = notification.RegisteredBy
            };

            // Save is awaited, so any exception from the log service leaves Handle and reaches the
            // caller.
            await _logService.Save(log);
        }

    }
}
