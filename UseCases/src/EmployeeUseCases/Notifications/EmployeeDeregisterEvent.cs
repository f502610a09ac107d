using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee's exit record is created; Employee is the exit record.
/// </summary>
public record EmployeeDeregisterEvent(DeregisteredEmployee Employee, string DeregisteredBy) : INotification;
