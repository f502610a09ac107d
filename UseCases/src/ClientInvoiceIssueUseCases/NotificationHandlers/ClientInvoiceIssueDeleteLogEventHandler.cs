/*
 * Writes an audit-log entry when a client invoice issue is deleted. The MediatR notification is
 * turned into a LogEvent that carries a Spanish summary, a JSON snapshot of the deleted issue and
 * the deleting user, then it is handed to the event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Globalization;
using System.Text.Json;
using UseCases.ClientInvoiceIssueUseCases.Notifications;

namespace UseCases.ClientInvoiceIssueUseCases.NotificationHandlers;

public class ClientInvoiceIssueDeleteLogEventHandler : INotificationHandler<ClientInvoiceIssueDeleteEvent>
{
    private readonly IEventLogService _logService;

    public ClientInvoiceIssueDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(ClientInvoiceIssueDeleteEvent notification, CancellationToken cancellationToken)
    {
        var logEvent = new LogEvent() { EntityType = EntityTypeEnum.ClientInvoiceIssue, EntityId = notification.ClientInvoiceIssue.Id };

        // The es-US culture makes the month abbreviation in the summary Spanish.
        var country = new CultureInfo("es-US");

        // Only the abbreviated month and the four-digit year of RequestedDate are shown. A null
        // date prints as a dash, so the sentence stays complete.
        logEvent.EventSummary = "Se ha eliminado una observación de la factura del cliente "
            + notification.ClientInvoiceIssue.ClientInvoice.ClientName
            + " con fecha "
            + (notification.ClientInvoiceIssue.ClientInvoice.RequestedDate?.ToString("MMM yyyy", country) ?? "-");

        logEvent.EventType = EventTypeEnum.Deleted;
        // The issue is serialized with default System.Text.Json options, so its public properties
        // form the stored payload.
        logEvent.PayloadJson = JsonSerializer.Serialize(notification.ClientInvoiceIssue);
        logEvent.RegisteredBy = notification.DeletedBy;

        await _logService.Save(logEvent);
    }
}
