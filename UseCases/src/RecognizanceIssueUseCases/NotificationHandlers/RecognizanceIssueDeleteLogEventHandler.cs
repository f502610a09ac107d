/*
 * Writes an audit entry each time MediatR publishes a RecognizanceIssueDeletedEvent. Handle builds
 * a LogEvent marked as a Deleted event on a RecognizanceIssue. The entry holds the issue's Id, a
 * JSON copy of the issue and the DeletedBy value. It then passes the entry to
 * IEventLogService.Save.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.RecognizanceIssueUseCases.Notifications;

namespace UseCases.RecognizanceIssueUseCases.NotificationHandlers
{
    public class RecognizanceIssueDeleteLogEventHandler : INotificationHandler<RecognizanceIssueDeletedEvent>
    {
        private readonly IEventLogService _logService;

        public RecognizanceIssueDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(RecognizanceIssueDeletedEvent notification, CancellationToken cancellationToken)
        {
            // The PayloadJson keeps a copy of the deleted issue. The summary reads
            // Recognizance.Project, so that navigation must be loaded before publishing.
            var logEvent = new LogEvent()
            {
                EntityType = EntityTypeEnum.RecognizanceIssue,
                EntityId = notification.RecognizanceIssue.Id,
                EventSummary = $"Se ha eliminado una observación del reconocimiento para el proyecto {notification.RecognizanceIssue.Recognizance.Project.ProjectName}",
                EventType = EventTypeEnum.Deleted,
                PayloadJson = JsonSerializer.Serialize(notification.RecognizanceIssue),
                RegisteredBy = notification.DeletedBy
            };

            await _logService.Save(logEvent);
        }
    }
}
