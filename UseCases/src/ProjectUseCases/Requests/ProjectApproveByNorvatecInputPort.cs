/*
 * MediatR approval request with no output port, so callers get nothing back.
 */
using MediatR;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectApproveByNorvatecInputPort(int ProjectId, int LoggedUserId) : IRequest;
