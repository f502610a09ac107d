using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee is updated; HasChangedBusinessUnit tells whether the business unit changed.
/// </summary>
public record EmployeeUpdateEvent(Employee Employee, string UpdatedBy, bool HasChangedBusinessUnit) : INotification;
