/*
 * A MediatR request for a collection of client invoice masters; because it declares no response
 * type, the result reaches the caller through its output port.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceListReportInputPort(int LoggedUserId, IOutputPort<ICollection<ClientInvoiceMaster>> OutputPort) : IRequest;
