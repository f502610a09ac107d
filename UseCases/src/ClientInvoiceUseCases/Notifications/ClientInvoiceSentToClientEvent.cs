/*
 * MediatR notification record pairing a ClientInvoiceMaster with the UpdatedBy string for its
 * handlers.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceSentToClientEvent(
        ClientInvoiceMaster Invoice,
        string UpdatedBy
    ) : INotification;
}
