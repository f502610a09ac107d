using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;

namespace UseCases.SupplierUseCases.Notifications;

/// <summary>
/// Published after the suppliers without complete documents were flagged for an update.
/// </summary>
public record SupplierRequestDocumentsUpdatedEvent
(
    IEnumerable<Supplier> Suppliers,
    string UpdatedBy
) : INotification;
