/*
 * Records an audit entry for a deleted currency type history notification, building a LogEvent
 * typed as a currency type Deleted event with a JSON copy of the entity and the deleting user,
 * then saving it through the event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeHistoryDeleteLogEventHandler : INotificationHandler<CurrencyTypeHistoryDeleteEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeHistoryDeleteLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeHistoryDeleteEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Deleted,
      EventSummary = "Se ha eliminado un histórico de tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.DeletedBy
    };

    // Nothing is returned; the handler's only effect is this save, and any exception it throws
    // propagates out of Handle.
    await _logService.Save(log);
  }
}
