using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ComputerSupplierUseCases.Notifications;

/// <summary>
/// Carries the deleted ComputerSupplier and who deleted it; published to all registered handlers.
/// </summary>
public record ComputerSupplierDeleteEvent
(
    ComputerSupplier ComputerSupplier,
    string DeletedBy
) : INotification;
