using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after a supplier's data is saved.
/// </summary>
public record SupplierUpdatedEvent
(
    Supplier Supplier,
    string UpdatedBy
) : INotification;
