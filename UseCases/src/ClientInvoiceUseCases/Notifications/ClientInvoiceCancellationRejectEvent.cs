/*
 * MediatR notification carrying a ClientInvoiceCanceled record and its CanceledBy string to
 * registered handlers.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;

public record ClientInvoiceCancellationRejectEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
