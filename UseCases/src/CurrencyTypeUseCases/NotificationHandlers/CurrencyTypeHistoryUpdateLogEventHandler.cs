/*
 * Records an audit entry for an updated currency type history notification, building a LogEvent
 * typed as a currency type Updated event with a JSON copy of the entity, then saving it through
 * the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeHistoryUpdateLogEventHandler : INotificationHandler<CurrencyTypeHistoryUpdateEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeHistoryUpdateLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeHistoryUpdateEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Updated,
      EventSummary = "Se ha actualizado un histórico de tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.CreatedBy
    };

    await _logService.Save(log);
  }
}
