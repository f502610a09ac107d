/*
 * Request to delete an issue by id on behalf of the acting user; it has no response value.
 */
using MediatR;

namespace UseCases.ProjectIssueUseCases.Requests;

public record ProjectIssueDeleteInputPort(int ProjectIssueId, int LoggedUserId) : IRequest;
