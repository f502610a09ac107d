/*
 * MediatR notification carrying a deleted salary entity and the RegisteredBy string.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeSalariesUseCases.Notifications;

public record EmployeeSalaryDeleteEvent(EmployeeSalary Model, string RegisteredBy) : INotification;
