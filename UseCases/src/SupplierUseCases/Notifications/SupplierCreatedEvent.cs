using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after a new supplier is saved.
/// </summary>
public record SupplierCreatedEvent
(
    Supplier Supplier,
    string CreatedBy
) : INotification;
