using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after an employee still being hired is deleted.
/// </summary>
public record EmployeeDeleteEvent(Employee Employee, string DeletedBy) : INotification;
