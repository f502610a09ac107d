/*
 * Notification about an approved supplier invoice, with ApprovedBy naming who approved it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceSetApprovedEvent(SupplierInvoice SupplierInvoice, string ApprovedBy) : INotification;
