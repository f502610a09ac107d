/*
 * A MediatR request for one invoice master by id; the output port's nullable type leaves room for
 * no match.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceMasterByIdInputPort(int ClientInvoiceId, int LoggedUserId, IOutputPort<ClientInvoiceMaster?> OutputPort) : IRequest;
