/*
 * Notification about an approved supplier invoice request, with ApprovedBy naming who approved it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications;

public record SupplierInvoiceSetRequestApprovedEvent(SupplierInvoice SupplierInvoice, string ApprovedBy) : INotification;
