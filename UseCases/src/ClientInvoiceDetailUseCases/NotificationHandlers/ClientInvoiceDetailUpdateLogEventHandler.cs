/*
 * Handles the update notification for a client invoice detail by building a log entry and saving
 * it through the event log service. The summary names the client and requested date taken from the
 * detail's invoice master, the payload is the detail serialized to JSON, and the user who made the
 * update is recorded as the registrant.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Globalization;
using System.Text.Json;
using UseCases.ClientInvoiceDetailUseCases.Notifications;

namespace UseCases.ClientInvoiceDetailUseCases.NotificationHandlers
{
    public class ClientInvoiceDetailUpdateLogEventHandler : INotificationHandler<ClientInvoiceDetailUpdateEvent>
    {
        private readonly IEventLogService _logService;

        public ClientInvoiceDetailUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientInvoiceDetailUpdateEvent notification, CancellationToken cancellationToken)
        {
            var client = notification.ClientInvoiceDetail.InvoiceMaster;

            // A missing requested date prints as a dash; otherwise it shows day, abbreviated month
            // and year in the es-US culture.
            LogEvent eventLog = new()
            {
                EntityId = notification.ClientInvoiceDetail.Id,
                EntityType = EntityTypeEnum.ClientInvoiceDetail,
                EventType = EventTypeEnum.Updated,
                EventSummary = $"Se ha actualizado el concepto de la solicitud de factura del cliente {client.ClientName} con fecha {client.RequestedDate?.ToString("dd MMM yyyy", new CultureInfo("es-US")) ?? "-"}",
                PayloadJson = JsonSerializer.Serialize(notification.ClientInvoiceDetail),
                RegisteredBy = notification.UpdatedBy
            };

            await _logService.Save(eventLog);
        }
    }
}
