/*
 * Notification about an updated supplier invoice, with UpdatedBy naming who changed it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceUpdateEvent(SupplierInvoice SupplierInvoice, string UpdatedBy) : INotification;
