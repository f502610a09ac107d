/*
 * Request with no response value that carries ClientInvoiceId and an IOutputPort typed for one
 * ClientInvoiceMaster as its result channel.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceShortSelectByIdInputPort(int ClientInvoiceId, IOutputPort<ClientInvoiceMaster> OutputPort) : IRequest;
