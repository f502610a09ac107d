using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee's exit record is edited.
/// </summary>
public record EmployeeDeregisterEditEvent(DeregisteredEmployee Deregister, string RegisteredBy) : INotification;
