using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after a supplier is set inactive.
/// </summary>
public record SupplierSetInactiveEvent
(
    Supplier Supplier,
    string UpdatedBy
) : INotification;
