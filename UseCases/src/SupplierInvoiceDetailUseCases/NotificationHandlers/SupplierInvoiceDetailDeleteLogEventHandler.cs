/*
 * Records an audit entry for a deleted invoice detail. For each SupplierInvoiceDetailDeleteEvent
 * that MediatR delivers, Handle builds a Deleted LogEvent keyed by the detail's Id, stores the
 * serialized detail as the payload, credits DeletedBy, and awaits the log service's Save.
 */
using MediatR;
using System.Text.Json;
using Domain.Services.Interfaces;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;

namespace UseCases.SupplierInvoiceDetailUseCases.NotificationHandlers;

public class SupplierInvoiceDetailDeleteLogEventHandler : INotificationHandler<SupplierInvoiceDetailDeleteEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceDetailDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceDetailDeleteEvent notification, CancellationToken cancellationToken)
    {
        // The parent invoice is read once for the summary. It must not be null, since SupplierName
        // is accessed directly, while a null RequestedDate becomes "-".
        var supplierInvoice = notification.SupplierInvoiceDetail.SupplierInvoice;
        
        LogEvent logEvent = new()
        {
            EntityId = notification.SupplierInvoiceDetail.Id,
            EntityType = EntityTypeEnum.SupplierInvoice,
            EventType = EventTypeEnum.Deleted,
            EventSummary = $"Se ha eliminado un concepto en la solicitud de pago al proveedor {supplierInvoice.SupplierName} con fecha {supplierInvoice.RequestedDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceDetail),
            RegisteredBy = notification.DeletedBy
        };

        // Awaiting Save means that a failure while storing the entry surfaces as an exception from
        // this handler.
        await _logService.Save(logEvent);
    }
}
