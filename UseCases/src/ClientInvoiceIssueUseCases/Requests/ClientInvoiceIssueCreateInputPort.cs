/*
 * Create request: the observation DTO, the target invoice id and the acting user's id.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.ClientInvoiceIssueUseCases.Requests;

public record ClientInvoiceIssueCreateInputPort(IssueCreateData ClientInvoiceIssue, int ClientInvoiceId, int LoggedUserId) : IRequest;
