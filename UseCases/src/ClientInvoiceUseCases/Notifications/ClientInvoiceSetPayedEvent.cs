/*
 * MediatR notification record pairing a ClientInvoiceMaster with UpdatedBy; record equality
 * compares both properties.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceSetPayedEvent(
        ClientInvoiceMaster Invoice,
        string UpdatedBy
    ) : INotification;
}
