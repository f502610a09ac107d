using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee is temporarily activated.
/// </summary>
public record EmployeeSetTempActiveEvent(Employee Employee, string ActivatedBy) : INotification;
