using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for creating a re-invoice from a cancelled invoice
    /// </summary>
    /// <param name="InvoiceId">ID of the cancelled invoice to re-invoice from</param>
    /// <param name="LoggedUserId">ID of the logged user creating the invoice</param>
    public record ClientInvoiceReInvoiceFromCanceledInputPort(
        int InvoiceId,
        int LoggedUserId,
        IOutputPort<int> OutputPort
    ) : IRequest;
}
