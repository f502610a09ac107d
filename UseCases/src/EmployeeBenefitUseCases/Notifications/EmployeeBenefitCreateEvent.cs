/*
 * MediatR notification pairing an EmployeeBenefit with a CreatedBy string, for any registered
 * handlers.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.EmployeeBenefitUseCases.Notifications;

public record EmployeeBenefitCreateEvent(EmployeeBenefit EmployeeBenefit, string CreatedBy) : INotification;
