/*
 * MediatR notification record carrying a ClientInvoiceCanceled and the CanceledBy string as
 * positional properties.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceSetCanceledEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
}
