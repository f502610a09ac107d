/*
 * Request with no response value, carrying ClientInvoiceSetCanceledData and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.ClientInvoiceMaster;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceSetCanceledInputPort(ClientInvoiceSetCanceledData Invoice, int LoggedUserId) : IRequest;
