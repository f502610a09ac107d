/*
 * Records an audit entry when a currency type update notification is published: Handle builds a
 * LogEvent marked Updated, carrying the entity's JSON and the updating user, and saves it through
 * the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeUpdateLogEventHandler : INotificationHandler<CurrencyTypeUpdateEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeUpdateLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeUpdateEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Updated,
      EventSummary = "Se ha actualizado un tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.UpdatedBy
    };

    await _logService.Save(log);
  }
}
