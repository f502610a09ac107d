/*
 * Notification about a deleted supplier invoice, with DeletedBy naming who deleted it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceDeleteEvent(SupplierInvoice SupplierInvoice, string DeletedBy) : INotification;
