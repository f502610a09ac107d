/*
 * Requests the details of one invoice master; the result goes back through the carried output
 * port.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceDetailUseCases.Requests;

public record ClientInvoiceDetailAdvancedListInputPort(int ClientInvoiceMasterId, IOutputPort<IEnumerable<ClientInvoiceDetail>> OutputPort) : IRequest;
