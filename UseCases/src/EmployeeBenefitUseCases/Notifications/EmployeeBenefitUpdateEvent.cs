/*
 * MediatR notification pairing an EmployeeBenefit with an UpdatedBy string, for any registered
 * handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.EmployeeBenefitUseCases.Notifications;

public record EmployeeBenefitUpdateEvent(EmployeeBenefit EmployeeBenefit, string UpdatedBy) : INotification;
