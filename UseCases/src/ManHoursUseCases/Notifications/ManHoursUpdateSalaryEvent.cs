using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

/// <summary>
/// Published after an employee's salaries in a period are updated, naming who updated them.
/// </summary>
public record ManHoursUpdateSalaryEvent(ManHoursEmployee ManHoursEmployee, string UpdatedBy) : INotification;
