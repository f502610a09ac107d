/*
 * Positional MediatR notification record holding a ClientInvoiceMaster and a CreatedBy string.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceReInvoiceFromCanceledEvent(ClientInvoiceMaster ClientInvoice, string CreatedBy) : INotification;
}
