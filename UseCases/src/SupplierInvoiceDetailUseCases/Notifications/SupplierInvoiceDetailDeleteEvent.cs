/*
 * Notification about a deleted supplier invoice detail, with DeletedBy naming who deleted it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceDetailUseCases.Notifications;

public record SupplierInvoiceDetailDeleteEvent(SupplierInvoiceDetail SupplierInvoiceDetail, string DeletedBy) : INotification;
