/*
 * Request to mark an issue as solved on behalf of the acting user; it has no response value.
 */
using MediatR;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueSolveInputPort(int ProjectIssueId, int LoggedUserId) : IRequest;
