using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

namespace UseCases.ComputerSupplierUseCases.Notifications;

/// <summary>
/// Carries the created ComputerSupplier and who created it; published to all registered handlers.
/// </summary>
public record ComputerSupplierCreateEvent
(
    ComputerSupplier ComputerSupplier,
    string CreatedBy
) : INotification;
