using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after a supplier is set active.
/// </summary>
public record SupplierSetActiveEvent
(
    Supplier Supplier,
    string UpdatedBy
) : INotification;
