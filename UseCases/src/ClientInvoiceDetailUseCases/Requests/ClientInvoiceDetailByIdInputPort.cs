/*
 * By-id request for one invoice detail; the handler passes the found entity to OutputPort.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceDetailUseCases.Requests;

public record ClientInvoiceDetailByIdInputPort(int ClientInvoiceDetailId, IOutputPort<ClientInvoiceDetail> OutputPort) : IRequest;
