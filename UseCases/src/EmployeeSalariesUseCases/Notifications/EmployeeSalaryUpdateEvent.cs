/*
 * MediatR notification carrying an updated salary entity and the RegisteredBy string, without the
 * employee name.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;

namespace UseCases.EmployeeSalariesUseCases.Notifications;

public record EmployeeSalaryUpdateEvent(EmployeeSalary Model, string RegisteredBy) : INotification;
