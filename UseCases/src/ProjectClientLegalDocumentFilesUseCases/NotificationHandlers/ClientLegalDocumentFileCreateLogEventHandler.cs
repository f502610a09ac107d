/*
 * Reacts to the creation of a client legal document file by writing an audit log entry through the
 * event log service. The entry records the file's Id, a Created event type, the creator, a summary
 * naming the project, and the whole file object serialized as JSON with default serializer
 * options.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.NotificationHandlers
{
    public class ClientLegalDocumentFileCreateLogEventHandler : INotificationHandler<ClientLegalDocumentFileCreateEvent>
    {
        private readonly IEventLogService _logService;

        public ClientLegalDocumentFileCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientLegalDocumentFileCreateEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads DocumentFile.ClientLegalDocument.Project, so those related objects
            // must be loaded. If any of them is null, the handler throws before anything is saved.
            LogEvent logEvent = new LogEvent
            {
                EntityId = notification.DocumentFile.Id,
                CreatedDate = DateTime.Now,
                EntityType = EntityTypeEnum.ClientLegalDocumentFile,
                EventType = EventTypeEnum.Created,
                EventSummary = $"Se ha registrado un nuevo archivo de contrato en el proyecto {notification.DocumentFile.ClientLegalDocument.Project.ProjectName}",
                PayloadJson = JsonSerializer.Serialize(notification.DocumentFile, (JsonSerializerOptions)null),
                RegisteredBy = notification.CreatedBy
            };

            await _logService.Save(logEvent);
        }
    }
}
