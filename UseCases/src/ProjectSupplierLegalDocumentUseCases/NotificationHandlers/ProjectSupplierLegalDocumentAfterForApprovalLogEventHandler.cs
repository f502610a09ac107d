/*
 * Records an audit entry when a supplier legal document in a project is submitted for approval.
 * For each published ProjectSupplierLegalDocumentAfterForApprovalEvent, MediatR calls Handle.
 * Handle builds one LogEvent of type Updated, sets RegisteredBy to UpdatedBy, and passes it to the
 * injected IEventLogService.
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
    public class ProjectSupplierLegalDocumentAfterForApprovalLogEventHandler : INotificationHandler<Notifications.ProjectSupplierLegalDocumentAfterForApprovalEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierLegalDocumentAfterForApprovalLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(Notifications.ProjectSupplierLegalDocumentAfterForApprovalEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads Folio, Supplier.Name and Project.ProjectName through
            // ProjectSupplier. Those navigations must be loaded, or a NullReferenceException is
            // thrown before anything is saved. The payload is the whole document serialized to
            // JSON, so any reference cycle in its graph makes the default serializer throw.
            LogEvent logEvent = new LogEvent()
            {
                EntityType = BELROREN.Domain.Enums.EntityTypeEnum.SupplierLegalDocument,
                EntityId = notification.SupplierLegalDocument.Id,
                EventSummary = $"Se ha enviado para aprobación el documento legal con folio {notification.SupplierLegalDocument.Folio} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
                EventType = BELROREN.Domain.Enums.EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
                RegisteredBy = notification.UpdatedBy
            };

            await _logService.Save(logEvent);
        }
    }
}
