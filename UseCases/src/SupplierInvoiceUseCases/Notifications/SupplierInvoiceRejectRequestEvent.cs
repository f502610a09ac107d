/*
 * Notification about a rejected supplier invoice request, with RejectedBy naming who rejected it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceRejectRequestEvent(SupplierInvoice SupplierInvoice, string RejectedBy) : INotification;
