/*
 * MediatR notification pairing an invoice master with the user who cloned it.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceCloneEvent(ClientInvoiceMaster Invoice, string ClonedBy) : INotification;
