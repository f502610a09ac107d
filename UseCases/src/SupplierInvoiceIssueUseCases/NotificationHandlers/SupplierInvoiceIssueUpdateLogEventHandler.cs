/*
 * Logs an edit to a supplier invoice issue's description: the update interactor publishes this
 * notification only after a changed description is saved, and this handler stores a LogEvent of
 * type Updated with the serialized issue and the editor's name.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;

namespace UseCases.SupplierInvoiceIssueUseCases.NotificationHandlers;

public class SupplierInvoiceIssueUpdateLogEventHandler : INotificationHandler<SupplierInvoiceIssueUpdateEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceIssueUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceIssueUpdateEvent notification, CancellationToken cancellationToken)
    {
        // The update interactor loads the invoice alongside the issue, so SupplierName and
        // RequestedDate are read here without another query.
        var invoice = notification.SupplierInvoiceIssue.SupplierInvoice;

        // A null RequestedDate prints "-" in the summary.
        await _logService.Save(new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierInvoice,
            EntityId = notification.SupplierInvoiceIssue.Id,
            EventSummary = $"Se ha actualizado una observación de la solicitud de pago de proveedor {invoice.SupplierName} con fecha {invoice.RequestedDate?.ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            EventType = EventTypeEnum.Updated,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceIssue),
            RegisteredBy = notification.UpdatedBy
        });
    }
}
