/*
 * MediatR notification carrying a created salary entity, the employee's name and the RegisteredBy
 * string.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeSalariesUseCases.Notifications;

public record EmployeeSalaryCreateEvent(EmployeeSalary Model, string EmployeeName, string RegisteredBy) : INotification;
