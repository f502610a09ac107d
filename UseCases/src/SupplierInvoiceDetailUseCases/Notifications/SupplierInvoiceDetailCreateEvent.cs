/*
 * Notification about a created supplier invoice detail, with CreatedBy naming who created it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceDetailUseCases.Notifications;

public record SupplierInvoiceDetailCreateEvent(SupplierInvoiceDetail SupplierInvoiceDetail, string CreatedBy) : INotification;
