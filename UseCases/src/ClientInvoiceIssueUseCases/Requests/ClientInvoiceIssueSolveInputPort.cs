/*
 * Solve request holding the observation id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueSolveInputPort(int ClientInvoiceIssueId, int LoggedUserId) : IRequest;
