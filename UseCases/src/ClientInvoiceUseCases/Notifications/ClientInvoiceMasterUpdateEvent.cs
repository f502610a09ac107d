/*
 * MediatR notification pairing an invoice master with the name given as UpdatedBy.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceMasterUpdateEvent(ClientInvoiceMaster ClientInvoice, string UpdatedBy) : INotification;
