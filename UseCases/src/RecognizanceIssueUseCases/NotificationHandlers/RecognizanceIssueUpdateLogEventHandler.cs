/*
 * Saves an audit log entry whenever a recognizance issue update notification is handled. The entry
 * records the issue id, a Spanish summary naming the issue's project, the issue serialized to JSON
 * and the user from UpdatedBy.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.RecognizanceIssueUseCases.Notifications;

namespace UseCases.RecognizanceIssueUseCases.NotificationHandlers
{
    /// <summary>
    /// Writes an audit entry each time a recognizance issue is updated, logged as an UPDATE like
    /// the solve handler.
    /// </summary>
    public class RecognizanceIssueUpdateLogEventHandler : INotificationHandler<RecognizanceIssueUpdatedEvent>
    {
        private readonly IEventLogService _logService;
        public RecognizanceIssueUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(RecognizanceIssueUpdatedEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads Recognizance.Project.ProjectName from the issue, so the
            // notification must carry an issue with both of those loaded.
            LogEvent remarkLogEvent = new LogEvent()
            {
                EntityType = EntityTypeEnum.RecognizanceIssue,
                EntityId = notification.RecognizanceIssue.Id,
                EventSummary = $"Se ha actualizado una observación de la solicitud de reconocimiento para el proyecto {notification.RecognizanceIssue.Recognizance.Project.ProjectName}",
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.RecognizanceIssue),
                RegisteredBy = notification.UpdatedBy,
            };
            // Awaiting the save means any exception it throws reaches the code that published the
            // notification.
            await _logService.Save(remarkLogEvent);
        }
    }
}
