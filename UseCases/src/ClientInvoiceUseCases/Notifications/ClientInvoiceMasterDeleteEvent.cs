/*
 * MediatR notification carrying an invoice master and the name given as DeletedBy.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceMasterDeleteEvent(ClientInvoiceMaster ClientInvoice, string DeletedBy) : INotification;
