/*
 * Writes an audit entry whenever a client update notification arrives, tagging it as an update of
 * that client and persisting it through the event log service.
 */
using MediatR;
using BELROREN.Domain.Enums;
using System.Text.Json;
using BELROREN.Domain.POCOEntities;
using UseCases.ClientUseCases.Notifications;
using Domain.Services.Interfaces;

namespace UseCases.ClientUseCases.NotificationHandlers
{
    public class ClientUpdateLogEventHandler : INotificationHandler<ClientUpdateEvent>
    {
        private readonly IEventLogService _logService;

        public ClientUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientUpdateEvent notification, CancellationToken cancellationToken)
        {
            // The payload serializes the whole client with System.Text.Json, so the stored JSON
            // reflects the updated values, and the updating user from the notification becomes the
            // entry's author.
            LogEvent logEvent = new()
            {
                EntityType = EntityTypeEnum.Client,
                EntityId = notification.Client.Id,
                EventSummary = "Se ha actualizado el cliente " + notification.Client.Name,
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.Client),
                RegisteredBy = notification.UpdatedBy
            };

            // Awaiting here lets save errors propagate to whoever published the notification.
            await _logService.Save(logEvent);
        }
    }
}
