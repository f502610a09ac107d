/*
 * Records an audit entry when a supplier legal document in a project is approved. For each
 * published ProjectSupplierLegalDocumentApprovedEvent, Handle builds one LogEvent and saves it
 * through the injected IEventLogService. The entry's type is Updated, not a separate approval
 * type.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using Domain.Services;
using Domain.Services.Interfaces;
using MediatR;
using System;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.NotificationHandlers
{
    public class ProjectSupplierLegalDocumentApproveLogEventHandler : INotificationHandler<Notifications.ProjectSupplierLegalDocumentApprovedEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierLegalDocumentApproveLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(Notifications.ProjectSupplierLegalDocumentApprovedEvent notification, CancellationToken cancellationToken)
        {
            // RegisteredBy takes the event's ApprovedBy. The summary needs ProjectSupplier, its
            // Supplier and its Project to be loaded, otherwise a NullReferenceException stops the
            // save.
            LogEvent logEvent = new LogEvent()
            {
                EntityType = BELROREN.Domain.Enums.EntityTypeEnum.SupplierLegalDocument,
                EntityId = notification.SupplierLegalDocument.Id,
                EventSummary = $"Se ha aprobado el documento legal con folio {notification.SupplierLegalDocument.Folio} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
                EventType = BELROREN.Domain.Enums.EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
                RegisteredBy = notification.ApprovedBy
            };

            // The save is awaited, so a failure in saving faults the task this handler returns.
            await _logService.Save(logEvent);
        }
    }
}
