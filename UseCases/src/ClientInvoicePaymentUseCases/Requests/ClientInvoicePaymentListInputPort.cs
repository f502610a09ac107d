/*
 * MediatR request listing the client invoice payments for one ClientInvoiceId; the resulting
 * collection goes to OutputPort instead of being returned.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;



namespace UseCases.ClientInvoicePaymentUseCases.Requests
{
    public record ClientInvoicePaymentListInputPort(int ClientInvoiceId, IOutputPort<ICollection<ClientInvoicePayment>> OutputPort) : IRequest;
}
