using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for creating a reject invoice
    /// </summary>
    /// <param name="CanceledInvoice">The canceled invoice data to convert to reject</param>
    /// <param name="LoggedUserId">ID of the logged user creating the invoice</param>
    public record ClientInvoiceRejectInvoiceInputPort(
        ClientInvoiceCanceledData CanceledInvoice,
        int LoggedUserId
    ) : IRequest;
}
