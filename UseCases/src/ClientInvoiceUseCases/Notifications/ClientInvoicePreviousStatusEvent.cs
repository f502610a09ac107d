/*
 * MediatR notification record pairing a ClientInvoiceMaster with the UpdatedBy string as init-only
 * properties.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoicePreviousStatusEvent(
        ClientInvoiceMaster Invoice,
        string UpdatedBy
    ) : INotification;
}
