/*
 * Records an audit entry when a currency type creation notification is published through MediatR:
 * Handle turns the notification into a LogEvent marked as a currency type Created event and hands
 * it to the injected event log service.
 */
using System.Text.Json;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using UseCases.CurrencyTypeUseCases.Notifications;

namespace UseCases.CurrencyTypeUseCases.NotificationHandlers;

public class CurrencyTypeCreateLogEventHandler : INotificationHandler<CurrencyTypeCreateEvent>
{
  private readonly IEventLogService _logService;
  public CurrencyTypeCreateLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(CurrencyTypeCreateEvent notification,
      CancellationToken cancellationToken)
  {

    var log = new LogEvent()
    {
      EntityId = notification.CurrencyType.Id,
      EntityType = EntityTypeEnum.CurrencyType,
      EventType = EventTypeEnum.Created,
      EventSummary = "Se ha registrado un nuevo tipo de moneda",
      PayloadJson = JsonSerializer.Serialize(notification.CurrencyType),
      RegisteredBy = notification.CreatedBy
    };

    // Awaited, so an exception from Save leaves Handle and reaches whoever published the
    // notification.
    await _logService.Save(log);
  }
}
