using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

/// <summary>
/// Carries the updated record, the summary text of the change, whether the record moved to another
/// business unit, and the employee who made the change.
/// </summary>
public record ManHoursUpdateEvent(BELROREN.Domain.POCOEntities.ManHours.ManHours ManHours, string Text, bool ChangeOnBusinessUnit, Employee UpdatedBy) : INotification;
