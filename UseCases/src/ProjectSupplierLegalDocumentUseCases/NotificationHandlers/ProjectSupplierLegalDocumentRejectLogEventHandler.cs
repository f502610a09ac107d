using Domain.Services.Interfaces;
using MediatR;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using System.Text.Json;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.NotificationHandlers;

/// <summary>
/// Handler para registrar en el log el rechazo de un documento legal del proveedor
/// </summary>
public class ProjectSupplierLegalDocumentRejectLogEventHandler : INotificationHandler<ProjectSupplierLegalDocumentRejectedEvent>
{
    private readonly IEventLogService _logService;

    /// <summary>
    /// Constructor del handler
    /// </summary>
    public ProjectSupplierLegalDocumentRejectLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    /// <summary>
    /// Método para manejar el evento
    /// </summary>
    public async Task Handle(ProjectSupplierLegalDocumentRejectedEvent notification, CancellationToken cancellationToken)
    {
        // The summary reads ProjectSupplier.Supplier and ProjectSupplier.Project, so both must be
        // loaded on the document. If either is null, this throws before anything is saved. The
        // whole document is serialized as the payload, so a navigation that refers back to it
        // makes JsonSerializer throw under default options.
        var log = new LogEvent
        {
            EntityType = EntityTypeEnum.SupplierLegalDocument,
            EntityId = notification.SupplierLegalDocument.Id,
            EventSummary = $"Se ha rechazado el documento legal con folio {notification.SupplierLegalDocument.Folio} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
            EventType = EventTypeEnum.Updated,
            PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
            RegisteredBy = notification.UpdatedBy
        };

        // Save log event
        await _logService.Save(log);
    }
}
