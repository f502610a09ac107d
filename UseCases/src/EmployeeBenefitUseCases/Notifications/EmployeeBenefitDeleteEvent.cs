/*
 * MediatR notification pairing an EmployeeBenefit with a DeletedBy string, for any registered
 * handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.EmployeeBenefitUseCases.Notifications;

public record EmployeeBenefitDeleteEvent(EmployeeBenefit EmployeeBenefit, string DeletedBy) : INotification;
