/*
 * Writes an audit entry each time MediatR publishes a RecognizanceIssueCreatedEvent. Handle builds
 * a LogEvent marked as a Created event on a RecognizanceIssue. The entry holds the issue's Id, a
 * JSON copy of the issue and the CreatedBy value. It then passes the entry to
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
    public class RecognizanceIssueCreateLogEventHandler : INotificationHandler<RecognizanceIssueCreatedEvent>
    {
        private readonly IEventLogService _logService;

        public RecognizanceIssueCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(RecognizanceIssueCreatedEvent notification, CancellationToken cancellationToken)
        {
            // The summary reads Recognizance.Project.ProjectName, so both navigations must be
            // loaded on the published issue, or building the entry throws.
            var logEvent = new LogEvent()
            {
                EntityType = EntityTypeEnum.RecognizanceIssue,
                EntityId = notification.RecognizanceIssue.Id,
                EventSummary = $"Se ha registrado una observación de la solicitud de reconocimiento para el proyecto {notification.RecognizanceIssue.Recognizance.Project.ProjectName}",
                EventType = EventTypeEnum.Created,
                PayloadJson = JsonSerializer.Serialize(notification.RecognizanceIssue),
                RegisteredBy = notification.CreatedBy
            };

            await _logService.Save(logEvent);
        }
    }
}
