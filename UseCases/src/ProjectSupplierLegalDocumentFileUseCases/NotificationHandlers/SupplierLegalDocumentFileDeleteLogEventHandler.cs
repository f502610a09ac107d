/*
 * When MediatR publishes the delete event, Handle builds a Deleted LogEvent from the removed
 * document file, credits it to the notification's DeletedBy user, and awaits the log service to
 * store it.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectSupplierLegalDocumentFileUseCases.Notifications;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.NotificationHandlers
{
    /// <summary>
    /// Writes one audit entry each time a supplier contract file is removed from a project.
    /// </summary>
    public class SupplierLegalDocumentFileDeleteLogEventHandler : INotificationHandler<SupplierLegalDocumentFileDeleteEvent>
    {
        private readonly IEventLogService _logService;
        public SupplierLegalDocumentFileDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }
        public async Task Handle(SupplierLegalDocumentFileDeleteEvent notification, CancellationToken cancellationToken)
        {
            // The project name comes through
            // DocumentFile.SupplierLegalDocument.ProjectSupplier.Project, so that chain must still
            // be populated on the removed file; a null link throws NullReferenceException and no
            // entry is written. PayloadJson holds the file as it was sent in the event.
            var payload = new LogEvent
            {
                EntityId = notification.DocumentFile.Id,
                CreatedDate = DateTime.Now,
                EntityType = EntityTypeEnum.SupplierLegalDocumentFile, 
                EventType = EventTypeEnum.Deleted,
                EventSummary = "Se ha eliminado un archivo de contrato en el proyecto " + notification.DocumentFile.SupplierLegalDocument.ProjectSupplier.Project.ProjectName,
                PayloadJson = JsonSerializer.Serialize(notification.DocumentFile),
                RegisteredBy = notification.DeletedBy
            };
            // Because the save is awaited, a failure in the log service reaches the code that
            // published the event.
            await _logService.Save(payload);
        }
    }
}
