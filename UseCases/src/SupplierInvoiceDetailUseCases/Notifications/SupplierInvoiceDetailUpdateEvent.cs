/*
 * Notification about an updated supplier invoice detail, with UpdatedBy naming who changed it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceDetailUseCases.Notifications;

public record SupplierInvoiceDetailUpdateEvent(SupplierInvoiceDetail SupplierInvoiceDetail, string UpdatedBy) : INotification;
