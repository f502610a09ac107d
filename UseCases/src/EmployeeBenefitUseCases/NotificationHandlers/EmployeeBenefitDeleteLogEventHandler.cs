/*
 * Records an audit entry for each published EmployeeBenefitDeleteEvent. It builds the LogEvent the
 * same way as the create log handler, but with the Deleted event type, a deletion summary and the
 * deleting user's name as RegisteredBy.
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

public class EmployeeBenefitDeleteLogEventHandler : INotificationHandler<EmployeeBenefitDeleteEvent>
{
  private readonly IEventLogService _logService;

  public EmployeeBenefitDeleteLogEventHandler(IEventLogService logService)
  {
    _logService = logService;
  }

  public async Task Handle(EmployeeBenefitDeleteEvent notification, CancellationToken cancellationToken)
  {
    // The delete interactor sets Status to Deleted before publishing, so the JSON payload shows
    // the benefit already marked as Deleted.
    var logEvent = new LogEvent
    {
      EntityId = notification.EmployeeBenefit.Id,
      EntityType = EntityTypeEnum.EmployeeBenefit,
      EventType = EventTypeEnum.Deleted,
      EventSummary = "Se ha eliminado un registro de beneficio de colaborador",
      PayloadJson = JsonSerializer.Serialize(notification.EmployeeBenefit),
      RegisteredBy = notification.DeletedBy
    };

    await _logService.Save(logEvent);
  }
}
