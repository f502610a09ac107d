/*
 * Writes an audit entry for each ProjectSupplierPaymentCreatedEvent that MediatR publishes: Handle
 * builds a LogEvent from the event's payment and its creator, then awaits the log service's Save.
 * The summary reads the supplier name and project name through the payment's legal document and
 * project supplier, so those navigation objects must be loaded or the handler throws.
 */
namespace UseCases.ProjectSupplierPaymentUseCases.NotificationHandlers;

using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectSupplierPaymentUseCases.Notifications;

public class ProjectSupplierPaymentCreateLogEventHandler : INotificationHandler<ProjectSupplierPaymentCreatedEvent>
{
    private readonly IEventLogService _logService;

    public ProjectSupplierPaymentCreateLogEventHandler(IEventLogService logService)
    {
        _logService= logService;
    }

    public async Task Handle(ProjectSupplierPaymentCreatedEvent notification, CancellationToken cancellationToken)
    {
        // A null Folio is shown as "-", and the whole payment object is serialized into
        // PayloadJson.
        var log = new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierPayment,
            EntityId = notification.SupplierPayment.Id,
            EventSummary = $"Se ha creado una planificación de pago del proveedor {notification.SupplierPayment.LegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierPayment.LegalDocument.ProjectSupplier.Project.ProjectName} y documento {notification.SupplierPayment.LegalDocument.Folio??"-"}",
            EventType = EventTypeEnum.Created,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierPayment),
            RegisteredBy = notification.CreatedBy
        };
        await _logService.Save(log);
    }
}
