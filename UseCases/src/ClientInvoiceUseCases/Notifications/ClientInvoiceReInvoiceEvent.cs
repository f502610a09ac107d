/*
 * MediatR notification record carrying a ClientInvoiceCanceled and the CreatedBy string for its
 * handlers.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceReInvoiceEvent(ClientInvoiceCanceled CanceledInvoice, string CreatedBy) : INotification;
}
