using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ComputerSupplierUseCases.Notifications;

/// <summary>
/// Carries the updated ComputerSupplier and who updated it; published to all registered handlers.
/// </summary>
public record ComputerSupplierUpdateEvent
(
    ComputerSupplier ComputerSupplier,
    string UpdatedBy
) : INotification;
