/*
 * Records an audit entry for a new currency type history notification, building a LogEvent typed
 * as a currency type Created event with a JSON copy of the entity and the creating user, then
 * saving it through the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeHistoryCreateLogEventHandler : INotificationHandler<CurrencyTypeHistoryCreateEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeHistoryCreateLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeHistoryCreateEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Created,
      EventSummary = "Se ha registrado un nuevo histórico de tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.CreatedBy
    };

    await _logService.Save(log);
  }
}
