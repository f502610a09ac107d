/*
 * Carries a created supplier invoice and its creator to MediatR notification handlers.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierInvoiceUseCases.Notifications
{
    public record SupplierInvoiceCreateEvent(SupplierInvoice SupplierInvoice,string CreatedBy) : INotification
    {

    }
}
