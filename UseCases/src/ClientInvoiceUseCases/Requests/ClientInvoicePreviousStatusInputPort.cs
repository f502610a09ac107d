using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for changing a ClientInvoice back to its previous status
    /// </summary>
    /// <param name="InvoiceId">ID of the ClientInvoice to change</param>
    /// <param name="LoggedUserId">ID of the logged user performing the action</param>
    public record ClientInvoicePreviousStatusInputPort(
        int InvoiceId,
        int LoggedUserId
    ) : IRequest;
}
