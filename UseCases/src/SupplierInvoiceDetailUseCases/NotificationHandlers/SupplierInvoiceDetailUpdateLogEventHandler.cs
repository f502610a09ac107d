/*
 * Records an audit entry for an updated invoice detail. For each SupplierInvoiceDetailUpdateEvent
 * that MediatR delivers, Handle builds an Updated LogEvent keyed by the detail's Id, serializes
 * the detail as it is carried in the event, credits UpdatedBy, and awaits the log service's Save.
 */
using MediatR;
using System.Text.Json;
using Domain.Services.Interfaces;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;

namespace UseCases.SupplierInvoiceDetailUseCases.NotificationHandlers;

public class SupplierInvoiceDetailUpdateLogEventHandler : INotificationHandler<SupplierInvoiceDetailUpdateEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceDetailUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceDetailUpdateEvent notification, CancellationToken cancellationToken)
    {
        // The parent invoice supplies the summary text and must not be null. A missing
        // RequestedDate prints "-" instead of a day, month and year.
        var supplierInvoice = notification.SupplierInvoiceDetail.SupplierInvoice;
        
        LogEvent logEvent = new()
        {
            EntityId = notification.SupplierInvoiceDetail.Id,
            EntityType = EntityTypeEnum.SupplierInvoice,
            EventType = EventTypeEnum.Updated,
            EventSummary = $"Se ha actualizado un concepto en la solicitud de pago al proveedor {supplierInvoice.SupplierName} con fecha {supplierInvoice.RequestedDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceDetail),
            RegisteredBy = notification.UpdatedBy
        };

        // Awaiting Save means that a failure while storing the entry surfaces as an exception from
        // this handler.
        await _logService.Save(logEvent);
    }
}
