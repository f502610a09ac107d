/*
 * Create request for an invoice detail: the DTO data, the acting user's id and a
 * ClientInvoiceDetail output port.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceDetail;

namespace UseCases.ClientInvoiceDetailUseCases.Requests;

public record ClientInvoiceDetailCreateInputPort(ClientInvoiceDetailCreateData Detail, int LoggedUserId, IOutputPort<ClientInvoiceDetail> OutputPort) : IRequest;
