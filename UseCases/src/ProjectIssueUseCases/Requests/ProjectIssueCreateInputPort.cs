/*
 * Request to add an issue from the create data to a project, on behalf of the acting user.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueCreateInputPort(IssueCreateData ProjectIssue, int ProjectId, int LoggedUserId) : IRequest;
