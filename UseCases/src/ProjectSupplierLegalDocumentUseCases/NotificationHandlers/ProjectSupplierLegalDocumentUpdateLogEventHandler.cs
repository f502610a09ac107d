/*
 * MediatR notification handler that, when a supplier legal document update event is published,
 * builds one audit log entry and saves it through the event log service. The summary reads the
 * folio and the supplier and project names through the document's navigation properties, so
 * ProjectSupplier, Supplier and Project must be non-null on the event's entity.
 */
using Domain.Services.Interfaces;
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using System.Text.Json;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.NotificationHandlers;

/// <summary>
/// Handler para registrar en el log una actualización de documento legal del proveedor
/// </summary>
public class ProjectSupplierLegalDocumentUpdateLogEventHandler : INotificationHandler<ProjectSupplierLegalDocumentUpdatedEvent>
{
    private readonly IEventLogService _logService;

    /// <summary>
    /// Constructor del handler
    /// </summary>
    public ProjectSupplierLegalDocumentUpdateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    /// <summary>
    /// Método para manejar el evento
    /// </summary>
    public async Task Handle(ProjectSupplierLegalDocumentUpdatedEvent notification, CancellationToken cancellationToken)
    {
        // The whole document entity is serialized to JSON as the payload, and the event's
        // UpdatedBy user is recorded as the author of the entry.
        var log = new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierLegalDocument,
            EntityId = notification.SupplierLegalDocument.Id,
            EventSummary = $"Se ha actualizado el documento legal con folio {notification.SupplierLegalDocument.Folio} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
            EventType = EventTypeEnum.Updated,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
            RegisteredBy = notification.UpdatedBy
        };

        // Save log event
        await _logService.Save(log);
    }
}
