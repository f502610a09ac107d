using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee is activated.
/// </summary>
public record EmployeeSetActiveEvent(Employee Employee, string ActivatedBy) : INotification;
