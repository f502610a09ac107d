/*
 * MediatR notification carrying an invoice master and the creating user's name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoiceMasterCreateEvent(ClientInvoiceMaster ClientInvoice, string CreatedBy) : INotification;
