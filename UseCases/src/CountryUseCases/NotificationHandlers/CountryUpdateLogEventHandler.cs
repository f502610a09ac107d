/*
 * Logs country updates. CountryUpdateInteractor publishes a CountryUpdateEvent after saving, and
 * this handler turns it into a LogEvent of type Updated, carrying the country's JSON and
 * UpdatedBy, then saves it through the event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.CountryUseCases.Notifications;

namespace UseCases.CountryUseCases.NotificationHandlers
{
    public class CountryUpdateLogEventHandler : INotificationHandler<CountryUpdateEvent>
    {
        private readonly IEventLogService _logService;

        public CountryUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(CountryUpdateEvent notification, CancellationToken cancellationToken)
        {
            // The interactor publishes only after SaveChangesAsync, so the serialized country
            // shows the trimmed values that are already persisted.
            LogEvent log = new()
            {
                EntityId = notification.Country.Id,
                EntityType = EntityTypeEnum.Country,
                EventType = EventTypeEnum.Updated,
                EventSummary = "Se ha actualizado un registro de país",
                PayloadJson = JsonSerializer.Serialize(notification.Country), // aqui puede incluirse el objeto completo actualizado o el Id de la modificación si el objeto es muy grande
                RegisteredBy = notification.UpdatedBy
            };

            await _logService.Save(log);
        }
    }
}
