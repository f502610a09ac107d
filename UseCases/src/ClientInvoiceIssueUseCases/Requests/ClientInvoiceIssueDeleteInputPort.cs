/*
 * Delete request holding the observation id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueDeleteInputPort(int ClientInvoiceIssueId, int LoggedUserId) : IRequest;
