/*
 * Records an audit entry when a currency type deletion notification is published: Handle builds a
 * LogEvent marked Deleted for the currency type entity, attributed to the deleting user, and saves
 * it through the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeDeleteLogEventHandler : INotificationHandler<CurrencyTypeDeleteEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeDeleteLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeDeleteEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Deleted,
      EventSummary = "Se ha eliminado un tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.DeletedBy
    };

    await _logService.Save(log);
  }
}
