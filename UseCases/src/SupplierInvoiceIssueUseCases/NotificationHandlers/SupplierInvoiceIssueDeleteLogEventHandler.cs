/*
 * Records an audit log entry when a supplier invoice issue deletion is published through MediatR,
 * saving a LogEvent of type Deleted with the issue serialized as JSON and the deleting user as
 * author.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;

namespace UseCases.SupplierInvoiceIssueUseCases.NotificationHandlers;

public class SupplierInvoiceIssueDeleteLogEventHandler : INotificationHandler<SupplierInvoiceIssueDeleteEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceIssueDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceIssueDeleteEvent notification, CancellationToken cancellationToken)
    {
        // The invoice is read from the notification's issue rather than reloaded, so the
        // navigation must be populated when the event is published.
        var invoice = notification.SupplierInvoiceIssue.SupplierInvoice;

        // A null RequestedDate yields "-" in the summary rather than an empty date.
        await _logService.Save(new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierInvoice,
            EntityId = notification.SupplierInvoiceIssue.Id,
            EventSummary = $"Se ha eliminado una observación del pago de proveedor {invoice.SupplierName} con fecha {invoice.RequestedDate?.ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            EventType = EventTypeEnum.Deleted,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceIssue),
            RegisteredBy = notification.DeletedBy
        });
    }
}
