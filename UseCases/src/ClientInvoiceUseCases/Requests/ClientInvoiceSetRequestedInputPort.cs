/*
 * Input for the Draft-to-Requested handler: the invoice id and the user whose profiles are
 * checked.
 */
using MediatR;

namespace UseCases.ClientInvoiceUseCases.Requests;

public record ClientInvoiceSetRequestedInputPort(int InvoiceId, int LoggedUserId) : IRequest;
