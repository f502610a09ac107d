using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeUseCases.Notifications;

/// <summary>
/// Published after a new employee is saved; CreatedBy is the acting user's full name.
/// </summary>
public record EmployeeCreateEvent(Employee Employee, string CreatedBy) : INotification;
