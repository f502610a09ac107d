/*
 * When MediatR publishes the create event, Handle builds a Created LogEvent from the new document
 * file, credits it to the notification's CreatedBy user, and awaits the log service to store it.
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
    /// Writes one audit entry each time a supplier contract file is added to a project.
    /// </summary>
    public class SupplierLegalDocumentFileCreateLogEventHandler : INotificationHandler<SupplierLegalDocumentFileCreateEvent>
    {
        private readonly IEventLogService _logService;
        public SupplierLegalDocumentFileCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }
        public async Task Handle(SupplierLegalDocumentFileCreateEvent notification, CancellationToken cancellationToken)
        {
            // The summary reaches the project name through
            // DocumentFile.SupplierLegalDocument.ProjectSupplier.Project, so the publisher must
            // send that whole chain populated; any null link throws NullReferenceException before
            // anything is saved. CreatedDate is the server's local time, not UTC.
            var payload = new LogEvent
            {
                EntityId = notification.DocumentFile.Id,
                CreatedDate = DateTime.Now,
                EntityType = EntityTypeEnum.SupplierLegalDocumentFile, 
                EventType = EventTypeEnum.Created,
                EventSummary = "Se ha registrado un nuevo archivo de contrato en el proyecto " + notification.DocumentFile.SupplierLegalDocument.ProjectSupplier.Project.ProjectName,
                PayloadJson = JsonSerializer.Serialize(notification.DocumentFile),
                RegisteredBy = notification.CreatedBy
            };
            // Because the save is awaited, a failure in the log service reaches the code that
            // published the event.
            await _logService.Save(payload);
        }
    }
}
