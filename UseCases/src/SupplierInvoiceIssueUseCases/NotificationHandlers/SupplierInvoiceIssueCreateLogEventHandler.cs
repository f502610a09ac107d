/*
 * Records an audit log entry when MediatR publishes the creation notification for a supplier
 * invoice issue, turning the issue and its author into a LogEvent saved through the event log
 * service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;

namespace UseCases.SupplierInvoiceIssueUseCases.NotificationHandlers;

public class SupplierInvoiceIssueCreateLogEventHandler : INotificationHandler<SupplierInvoiceIssueCreateEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceIssueCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceIssueCreateEvent notification, CancellationToken cancellationToken)
    {
        // The issue's SupplierInvoice must already be loaded by whoever publishes the event, since
        // SupplierName and RequestedDate feed the summary.
        var invoice = notification.SupplierInvoiceIssue.SupplierInvoice;

        // RequestedDate is rendered as an abbreviated Spanish month and a four-digit year; when it
        // is null the summary shows "-" instead.
        await _logService.Save(new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierInvoice,
            EntityId = notification.SupplierInvoiceIssue.Id,
            EventSummary = $"Se ha registrado una observación de la solicitud de pago a proveedor {invoice.SupplierName} con fecha {invoice.RequestedDate?.ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            EventType = EventTypeEnum.Created,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceIssue),
            RegisteredBy = notification.CreatedBy
        });
    }
}
