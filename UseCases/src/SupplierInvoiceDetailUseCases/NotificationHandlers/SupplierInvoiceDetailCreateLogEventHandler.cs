/*
 * Writes an audit entry when an invoice detail is created. MediatR calls Handle for each published
 * SupplierInvoiceDetailCreateEvent. Handle builds a Created LogEvent from the detail and its
 * parent invoice, serializes the whole detail as the payload, credits CreatedBy, and saves the
 * entry through the injected event log service.
 */
using MediatR;
using System.Text.Json;
using Domain.Services.Interfaces;
using UseCases.SupplierInvoiceDetailUseCases.Notifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;

namespace UseCases.SupplierInvoiceDetailUseCases.NotificationHandlers;

public class SupplierInvoiceDetailCreateLogEventHandler : INotificationHandler<SupplierInvoiceDetailCreateEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceDetailCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceDetailCreateEvent notification, CancellationToken cancellationToken)
    {
        // The parent SupplierInvoice must be set, because SupplierName is read without a null
        // check. A null RequestedDate shows as "-". Otherwise the date is formatted as a two-digit
        // day, an abbreviated month name and a four-digit year in the es-US culture.
        LogEvent logEvent = new()
        {
            EntityId = notification.SupplierInvoiceDetail.Id,
            EntityType = EntityTypeEnum.SupplierInvoice,
            EventType = EventTypeEnum.Created,
            EventSummary = $"Se ha registrado un nuevo concepto en la solicitud de pago al proveedor {notification.SupplierInvoiceDetail.SupplierInvoice.SupplierName} con fecha {notification.SupplierInvoiceDetail.SupplierInvoice.RequestedDate?.ToString("dd MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceDetail),
            RegisteredBy = notification.CreatedBy
        };

        await _logService.Save(logEvent);
    }
}
