/*
 * MediatR notification record holding a ClientInvoiceMaster and the RejectedBy string, both set
 * through its constructor.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceRejectRequestEvent(ClientInvoiceMaster Invoice, string RejectedBy) : INotification;
}
