/*
 * MediatR notification carrying a canceled invoice and the name of its canceller.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceCancelRequestEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
