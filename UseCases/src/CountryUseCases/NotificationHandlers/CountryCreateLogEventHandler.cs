/*
 * Writes an audit entry when a CountryCreateEvent is published through MediatR. The handler builds
 * a LogEvent tagged as a created country, stores the country serialized as JSON, takes the event's
 * CreatedBy value as the author, and hands the entry to the injected event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.CountryUseCases.Notifications;

namespace UseCases.CountryUseCases.NotificationHandlers
{
    public class CountryCreateLogEventHandler : INotificationHandler<CountryCreateEvent>
    {
        private readonly IEventLogService _logService;

        public CountryCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(CountryCreateEvent notification, CancellationToken cancellationToken)
        {
            LogEvent log = new()
            {
                EntityId = notification.Country.Id,
                EntityType = EntityTypeEnum.Country,
                EventType = EventTypeEnum.Created,
                EventSummary = "Se ha registrado un nuevo país",
                PayloadJson = JsonSerializer.Serialize(notification.Country), // aqui puede incluirse el objeto completo creada o el Id de la creación si el objeto es muy grande
                RegisteredBy = notification.CreatedBy
            };

            // The cancellation token is not passed to Save. Any exception from Save propagates to
            // the code that published the event.
            await _logService.Save(log);
        }
    }
}
