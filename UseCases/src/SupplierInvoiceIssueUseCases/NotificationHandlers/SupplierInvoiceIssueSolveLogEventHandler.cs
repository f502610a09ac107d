/*
 * Logs the resolution of a supplier invoice issue: the solve interactor publishes this
 * notification after saving Solved as true, and this handler saves a LogEvent of type Updated with
 * the serialized issue and the solver's name.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.SupplierInvoiceIssueUseCases.Notifications;

namespace UseCases.SupplierInvoiceIssueUseCases.NotificationHandlers;

public class SupplierInvoiceIssueSolveLogEventHandler : INotificationHandler<SupplierInvoiceIssueSolvedEvent>
{
    private readonly IEventLogService _logService;

    public SupplierInvoiceIssueSolveLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(SupplierInvoiceIssueSolvedEvent notification, CancellationToken cancellationToken)
    {
        // The solve interactor loads the issue with its SupplierInvoice included, which makes
        // these invoice fields available here.
        var invoice = notification.SupplierInvoiceIssue.SupplierInvoice;

        // Resolution is logged as Updated, the same type as a description edit, so the two are
        // told apart only by the summary text.
        await _logService.Save(new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierInvoice,
            EntityId = notification.SupplierInvoiceIssue.Id,
            EventSummary = $"Se ha resuelto una observación de la solicitud de pago de proveedor {invoice.SupplierName} con fecha {invoice.RequestedDate?.ToString("MMM yyyy", new System.Globalization.CultureInfo("es-US")) ?? "-"}",
            EventType = EventTypeEnum.Updated,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierInvoiceIssue),
            RegisteredBy = notification.SolvedBy
        });
    }
}
