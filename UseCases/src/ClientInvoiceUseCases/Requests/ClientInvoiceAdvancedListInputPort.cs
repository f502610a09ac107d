/*
 * MediatR request for client invoice masters; IRequest returns nothing, so the handler delivers
 * them through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests
{
    public record ClientInvoiceAdvancedListInputPort(int LoggedUserId, IOutputPort<IEnumerable<ClientInvoiceMaster>> OutputPort) : IRequest;
}
