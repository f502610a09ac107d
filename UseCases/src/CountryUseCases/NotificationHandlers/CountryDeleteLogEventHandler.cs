/*
 * Records a country deletion in the event log. On a CountryDeleteEvent it builds a LogEvent of
 * type Deleted, keyed by the country's Id, with the country serialized to JSON as payload and
 * DeletedBy as the author, then awaits the log service's Save.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.CountryUseCases.Notifications;

namespace UseCases.CountryUseCases.NotificationHandlers
{
    public class CountryDeleteLogEventHandler : INotificationHandler<CountryDeleteEvent>
    {
        private readonly IEventLogService _logService;

        public CountryDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(CountryDeleteEvent notification, CancellationToken cancellationToken)
        {
            // The payload is serialized from the country object the event carries, so it holds
            // whatever values that object has when this handler runs.
            LogEvent log = new()
            {
                EntityId = notification.Country.Id,
                EntityType = EntityTypeEnum.Country,
                EventType = EventTypeEnum.Deleted,
                EventSummary = "Se ha eliminado un registro de país",
                PayloadJson = JsonSerializer.Serialize(notification.Country), // aqui puede incluirse el objeto completo eliminado o el Id de la eliminación si el objeto es muy grande
                RegisteredBy = notification.DeletedBy
            };

            await _logService.Save(log);
        }
    }
}
