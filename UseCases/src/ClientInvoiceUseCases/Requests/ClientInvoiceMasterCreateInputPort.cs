/*
 * A MediatR request that carries the creation data and the acting user's id; because the request
 * itself returns nothing, the nullable output port gives the caller its only way to receive the
 * created master.
 */
using BELROREN.Domain.POCOEntities.ClientInvoice;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceMasterCreateInputPort(ClientInvoiceMasterCreateData ClientInvoice, int LoggedUserId, IOutputPort<ClientInvoiceMaster?> OutputPort) : IRequest;
