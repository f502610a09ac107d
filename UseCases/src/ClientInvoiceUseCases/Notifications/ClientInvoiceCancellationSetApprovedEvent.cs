/*
 * Same fields as ClientInvoiceCancellationRejectEvent, but a separate record type, so that event's
 * handlers don't receive it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceCancellationSetApprovedEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
