/*
 * Request to change an issue's description from the update data, made by the acting user.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueUpdateInputPort(IssueUpdateData ProjectIssue, int LoggedUserId) : IRequest;
