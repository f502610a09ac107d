/*
 * MediatR notification record pairing a ClientInvoiceCanceled with the CanceledBy string; record
 * equality compares both values.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Notifications
{
    public record ClientInvoiceRejectInvoiceEvent(ClientInvoiceCanceled CanceledInvoice, string CanceledBy) : INotification;
}
