/*
 * Notification about a supplier invoice set to pending, with RequestedBy naming who made the
 * change.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceSetPendingEvent(SupplierInvoice SupplierInvoice, string RequestedBy) : INotification;
