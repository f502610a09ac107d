/*
 * Notification holding the canceled invoice and a name; MediatR Publish delivers it to every
 * registered handler.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceCancellationSetRequestedEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
