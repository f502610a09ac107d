/*
 * MediatR request to approve ProjectId for LoggedUserId; it carries no output port and returns no
 * result.
 */
using MediatR;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectApproveInputPort(int ProjectId, int LoggedUserId) : IRequest;
