using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for rejecting a client invoice and converting it to reject status
    /// </summary>
    /// <param name="ClientInvoiceId">ID of the client invoice to reject</param>
    /// <param name="LoggedUserId">ID of the logged user performing the rejection</param>
    public record ClientInvoiceRejectRequestInputPort(
        int ClientInvoiceId,
        int LoggedUserId
    ) : IRequest;
}
