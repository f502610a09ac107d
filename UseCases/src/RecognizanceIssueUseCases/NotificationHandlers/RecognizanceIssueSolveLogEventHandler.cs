/*
 * Handles a RecognizanceIssueSolvedEvent notification through MediatR by writing a log entry for
 * the solved issue. The entry is typed as an update of a RecognizanceIssue, carries the whole
 * issue serialized as JSON, and records the event's SolvedBy as the registering user. Storing the
 * entry is left to the injected IEventLogService.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.RecognizanceIssueUseCases.Notifications;

namespace UseCases.RecognizanceIssueUseCases.NotificationHandlers
{
    public class RecognizanceIssueSolveLogEventHandler : INotificationHandler<RecognizanceIssueSolvedEvent>
    {
        private readonly IEventLogService _logService;
        public RecognizanceIssueSolveLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(RecognizanceIssueSolvedEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads Recognizance.Project.ProjectName, so the issue must arrive with
            // Recognizance and Project both non-null, or building the entry throws.
            LogEvent remarkLogEvent = new LogEvent()
            {
                EntityType = EntityTypeEnum.RecognizanceIssue,
                EntityId = notification.RecognizanceIssue.Id,
                EventSummary = $"Se ha resuelto una observación de la solicitud de reconocimiento para el proyecto {notification.RecognizanceIssue.Recognizance.Project.ProjectName}",
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.RecognizanceIssue),
                RegisteredBy = notification.SolvedBy,
            };
            await _logService.Save(remarkLogEvent);
        }
    }
}
