/*
 * Records a client deactivation: on each deactivation notification it builds an event log entry of
 * the inactivated type and passes it to the event log service.
 */
using Domain.Services.Interfaces;
using MediatR;
using BELROREN.Domain.Enums;
using System.Text.Json;
using BELROREN.Domain.POCOEntities;
using UseCases.ClientUseCases.Notifications;

namespace UseCases.ClientUseCases.NotificationHandlers
{
    public class ClientSetInactiveLogEventHandler : INotificationHandler<ClientSetInactiveEvent>
    {
        private readonly IEventLogService _logService;

        public ClientSetInactiveLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientSetInactiveEvent notification, CancellationToken cancellationToken)
        {
            // Entity type and client id key the entry to the client, the summary appends the
            // client name, the JSON payload captures the client's state at handling time, and the
            // deactivating user is stored as author.
            LogEvent logEvent = new()
            {
                EntityType = EntityTypeEnum.Client,
                EntityId = notification.Client.Id,
                EventSummary = "Se ha inactivado el cliente " + notification.Client.Name,
                EventType = EventTypeEnum.Inactivated,
                PayloadJson = JsonSerializer.Serialize(notification.Client),
                RegisteredBy = notification.InactivatedBy
            };

            // The handler completes only after the log service finishes saving.
            await _logService.Save(logEvent);
        }
    }
}
