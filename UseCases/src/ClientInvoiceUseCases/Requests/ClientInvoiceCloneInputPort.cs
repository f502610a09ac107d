/*
 * MediatR request naming an invoice and the acting user; any resulting ClientInvoiceMaster comes
 * back through OutputPort, not as a response.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCloneInputPort(int InvoiceId, int LoggedUserId, IOutputPort<ClientInvoiceMaster> OutputPort) : IRequest;
