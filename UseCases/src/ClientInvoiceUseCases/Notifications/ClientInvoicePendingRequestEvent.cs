/*
 * MediatR notification carrying an invoice master and the logged-in user's name.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications;
public record ClientInvoicePendingRequestEvent(ClientInvoiceMaster ClientInvoice, string LoggedUserName) : INotification;
