/*
 * When a delete notification is published, this handler turns the document file it carries into a
 * LogEvent of type Deleted, credited to the notification's DeletedBy, and saves it through the
 * event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.NotificationHandlers
{
    /// <summary>
    /// Records an audit log entry when a contract document file is removed from a project.
    /// </summary>
    public class ClientLegalDocumentFileDeleteLogEventHandler : INotificationHandler<ClientLegalDocumentFileDeleteEvent>
    {
        private readonly IEventLogService _logService;

        public ClientLegalDocumentFileDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientLegalDocumentFileDeleteEvent notification, CancellationToken cancellationToken)
        {
            // The summary walks DocumentFile.ClientLegalDocument.Project, so those must be loaded
            // on the notification; a null anywhere in that chain throws before anything is saved.
            // The payload is the whole file serialized with default options, and CreatedDate uses
            // local time.
            LogEvent logEvent = new LogEvent
            {
                EntityId = notification.DocumentFile.Id,
                CreatedDate = DateTime.Now,
                EntityType = EntityTypeEnum.ClientLegalDocumentFile,
                EventType = EventTypeEnum.Deleted,
                EventSummary = $"Se ha eliminado un archivo de contrato en el proyecto {notification.DocumentFile.ClientLegalDocument.Project.ProjectName}",
                PayloadJson = JsonSerializer.Serialize(notification.DocumentFile, (JsonSerializerOptions)null),
                RegisteredBy = notification.DeletedBy
            };

            // Awaited, so any exception from Save propagates out of Handle.
            await _logService.Save(logEvent);
        }
    }
}
