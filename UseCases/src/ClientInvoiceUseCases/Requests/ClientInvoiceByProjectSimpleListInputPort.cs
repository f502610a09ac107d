/*
 * MediatR request for a project's invoices; IRequest has no response type, so any list goes back
 * through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceByProjectSimpleListInputPort(int ProjectId, IOutputPort<IEnumerable<ClientInvoiceMaster>> OutputPort) : IRequest;
