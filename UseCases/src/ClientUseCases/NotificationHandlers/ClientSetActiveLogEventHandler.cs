/*
 * Handles the client-activated notification published through MediatR by turning it into an event
 * log entry for the client and saving it through the injected log service.
 */
using Domain.Services.Interfaces;
using MediatR;
using BELROREN.Domain.Enums;
using System.Text.Json;
using BELROREN.Domain.POCOEntities;
using UseCases.ClientUseCases.Notifications;

namespace UseCases.ClientUseCases.NotificationHandlers
{
    public class ClientSetActiveLogEventHandler : INotificationHandler<ClientSetActiveEvent>
    {
        private readonly IEventLogService _logService;

        public ClientSetActiveLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(ClientSetActiveEvent notification, CancellationToken cancellationToken)
        {
            // The summary appends the client name, and the payload is a JSON snapshot of the
            // client object as it stands when the notification is handled; the author comes from
            // the event's activating user.
            LogEvent logEvent = new()
            {
                EntityType = EntityTypeEnum.Client,
                EntityId = notification.Client.Id,
                EventSummary = "Se ha activado el cliente " + notification.Client.Name,
                EventType = EventTypeEnum.Activated,
                PayloadJson = JsonSerializer.Serialize(notification.Client),
                RegisteredBy = notification.ActivatedBy
            };

            // Awaiting the save makes any failure in the log service surface to the notification
            // publisher.
            await _logService.Save(logEvent);
        }
    }
}
