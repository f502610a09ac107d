using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    /// <summary>
    /// Input port for creating a re-invoice from a cancelled invoice
    /// </summary>
    /// <param name="LoggedUserId">ID of the logged user creating the invoice</param>
    public record ClientInvoiceReInvoiceInputPort(
        ClientInvoiceCancelRequestData ReInvoiceData,
        int LoggedUserId,
        IOutputPort<ClientInvoiceMaster> OutputPort
    ) : IRequest;
}
