/*
 * A response-less MediatR request naming a client invoice by id together with the acting user.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoicePendingRequestInputPort(int ClientInvoiceId, int LoggedUserId) : IRequest;
