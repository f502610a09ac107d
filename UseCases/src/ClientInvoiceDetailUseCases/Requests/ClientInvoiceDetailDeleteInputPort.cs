/*
 * Delete request carrying only the detail id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceDetailUseCases.Requests;

public record ClientInvoiceDetailDeleteInputPort(int ClientInvoiceDetailId, int LoggedUserId) : IRequest;
