/*
 * A response-less MediatR request naming the invoice master to delete and the acting user.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceMasterDeleteInputPort(int ClientInvoiceId, int LoggedUserId) : IRequest;
