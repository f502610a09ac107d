/*
 * Records an audit entry whenever an EmployeeBenefitCreateEvent is published through MediatR,
 * turning the event into a LogEvent and passing it to the event log service.
 */
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UseCases.EmployeeBenefitUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Enums;

namespace UseCases.EmployeeBenefitUseCases.NotificationHandlers;

public class EmployeeBenefitCreateLogEventHandler : INotificationHandler<EmployeeBenefitCreateEvent>
{
  private readonly IEventLogService _logService;

  public EmployeeBenefitCreateLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(EmployeeBenefitCreateEvent notification, CancellationToken cancellationToken)
  {
    // The event supplies the benefit's Id and the creator's name as RegisteredBy, and the whole
    // benefit is serialized to JSON as the payload. The entity type, the Created event type and
    // the summary text are fixed.
    var logEvent = new LogEvent
    {
      EntityId = notification.EmployeeBenefit.Id,
      EntityType = EntityTypeEnum.EmployeeBenefit,
      EventType = EventTypeEnum.Created,
      EventSummary = "Se ha registrado un nuevo beneficio de colaborador",
      PayloadJson = JsonSerializer.Serialize(notification.EmployeeBenefit),
      RegisteredBy = notification.CreatedBy
    };

    await _logService.Save(logEvent);
  }
}
