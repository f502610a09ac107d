/*
 * MediatR request for a single client invoice payment by id; the payment reaches the caller
 * through OutputPort, since the request returns nothing.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoicePaymentUseCases.Requests
{
    public record ClientInvoicePaymentByIdInputPort(int ClientInvoicePaymentId, IOutputPort<ClientInvoicePayment> OutputPort) : IRequest;
}
