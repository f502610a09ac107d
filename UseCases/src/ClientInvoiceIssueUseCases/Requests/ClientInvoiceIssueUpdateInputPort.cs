/*
 * Update request; the observation id travels inside the DTO, next to the acting user's id.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueUpdateInputPort(IssueUpdateData ClientInvoiceIssue, int LoggedUserId) : IRequest;
