/*
 * Reacts to a supplier legal document deletion event by building audit log entries and saving them
 * through the event log service. One entry describes the document itself, and one more is added
 * for each payment in its SupplierPayments collection. Every entry is marked Deleted, is
 * attributed to the user in DeletedBy, and carries its entity serialized to JSON as the payload.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.NotificationHandlers
{
    public class ProjectSupplierLegalDocumentDeleteLogEventHandler : INotificationHandler<ProjectSupplierLegalDocumentDeletedEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierLegalDocumentDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ProjectSupplierLegalDocumentDeletedEvent notification, CancellationToken cancellationToken)
        {
            // The document entry is added first, so a document with three payments yields four
            // entries, with the document entry at the front.
            var logs = new List<LogEvent>();

            // Log del contrato eliminado
            logs.Add(new LogEvent
            {
                EntityType = EntityTypeEnum.SupplierLegalDocument,
                EntityId = notification.SupplierLegalDocument.Id,
                EventSummary = $"Se ha eliminado el documento legal con folio {notification.SupplierLegalDocument.Folio ?? "-"} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
                EventType = EventTypeEnum.Deleted,
                PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
                RegisteredBy = notification.DeletedBy
            });

            // Log por cada pago eliminado
            logs.AddRange(notification.SupplierLegalDocument.SupplierPayments
                .Select(supplierPayment => new LogEvent
                {
                    EntityType = EntityTypeEnum.SupplierPayment,
                    EntityId = supplierPayment.Id,
                    EventSummary = $"Se ha eliminado una planificación de pago del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName} y documento {notification.SupplierLegalDocument.Folio ?? "-"}",
                    EventType = EventTypeEnum.Deleted,
                    PayloadJson = JsonSerializer.Serialize(supplierPayment),
                    RegisteredBy = notification.DeletedBy
                }));

            // The whole list is passed in a single Save call rather than one call per entry.
            await _logService.Save(logs);
        }
    }
}
