/*
 * Writes an audit-log entry when a client invoice issue is edited. The notification's issue, its
 * client name and the request month feed a Spanish summary, and the serialized issue and the
 * updating user are stored alongside it before the entry is saved through the event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Globalization;
using System.Text.Json;
using UseCases.ClientInvoiceIssueUseCases.Notifications;

namespace UseCases.ClientInvoiceIssueUseCases.NotificationHandlers;

public class ClientInvoiceIssueUpdateLogEventHandler : INotificationHandler<ClientInvoiceIssueUpdateEvent>
{
    private readonly IEventLogService _logService;

    public ClientInvoiceIssueUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(ClientInvoiceIssueUpdateEvent notification, CancellationToken cancellationToken)
    {
        var logEvent = new LogEvent() { EntityType = EntityTypeEnum.ClientInvoiceIssue, EntityId = notification.ClientInvoiceIssue.Id };

        // es-US formatting gives the summary date a Spanish month abbreviation.
        var country = new CultureInfo("es-US");

        // A null RequestedDate renders as a dash, and otherwise the summary shows only the
        // abbreviated month and the four-digit year.
        logEvent.EventSummary = "Se ha actualizado una observación de la solicitud de factura del cliente "
            + notification.ClientInvoiceIssue.ClientInvoice.ClientName
            + " con fecha "
            + (notification.ClientInvoiceIssue.ClientInvoice.RequestedDate?.ToString("MMM yyyy", country) ?? "-");

        logEvent.EventType = EventTypeEnum.Updated;
        // The payload holds the issue as serialized by default System.Text.Json options,
        // reflecting its state when the notification was published.
        logEvent.PayloadJson = JsonSerializer.Serialize(notification.ClientInvoiceIssue);
        logEvent.RegisteredBy = notification.UpdatedBy;

        await _logService.Save(logEvent);
    }
}
