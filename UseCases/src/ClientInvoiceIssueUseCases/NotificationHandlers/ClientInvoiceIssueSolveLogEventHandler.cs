/*
 * Writes an audit-log entry when a client invoice issue is marked solved. It builds a LogEvent
 * from the notification with a Spanish summary naming the client and the request month, a JSON
 * snapshot of the issue and the solving user, then saves it through the event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Globalization;
using System.Text.Json;
using UseCases.ClientInvoiceIssueUseCases.Notifications;

namespace UseCases.ClientInvoiceIssueUseCases.NotificationHandlers;

public class ClientInvoiceIssueSolveLogEventHandler : INotificationHandler<ClientInvoiceIssueSolveEvent>
{
    private readonly IEventLogService _logService;

    public ClientInvoiceIssueSolveLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(ClientInvoiceIssueSolveEvent notification, CancellationToken cancellationToken)
    {
        var logEvent = new LogEvent() { EntityType = EntityTypeEnum.ClientInvoiceIssue, EntityId = notification.ClientInvoiceIssue.Id };

        // es-US formatting yields Spanish month abbreviations in the summary date.
        var country = new CultureInfo("es-US");

        // A missing RequestedDate prints as a dash, and otherwise only the month abbreviation and
        // the year appear.
        logEvent.EventSummary = "Se ha resuelto una observación de la solicitud de factura del cliente "
            + notification.ClientInvoiceIssue.ClientInvoice.ClientName
            + " con fecha "
            + (notification.ClientInvoiceIssue.ClientInvoice.RequestedDate?.ToString("MMM yyyy", country) ?? "-");

        // Solving is recorded as an Updated event, because no separate solved event type is used
        // here.
        logEvent.EventType = EventTypeEnum.Updated;
        logEvent.PayloadJson = JsonSerializer.Serialize(notification.ClientInvoiceIssue);
        logEvent.RegisteredBy = notification.SolvedBy;

        await _logService.Save(logEvent);
    }
}
