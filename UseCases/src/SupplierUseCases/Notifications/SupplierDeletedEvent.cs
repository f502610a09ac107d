using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after a supplier is marked as deleted.
/// </summary>
public record SupplierDeletedEvent
(
    Supplier Supplier,
    string DeletedBy
) : INotification;
