/*
 * MediatR request carrying the cancel-request data and the acting user's id; it yields no response
 * value.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceCancelRequestInputPort(ClientInvoiceCancelRequestData CancelRequestData, int LoggedUserId) : IRequest;
