/*
 * MediatR request keyed by an invoice id; with no response type, any ClientInvoiceCanceled records
 * travel back through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCanceledListInputPort(int InvoiceId, IOutputPort<IEnumerable<ClientInvoiceCanceled>> OutputPort) : IRequest;
