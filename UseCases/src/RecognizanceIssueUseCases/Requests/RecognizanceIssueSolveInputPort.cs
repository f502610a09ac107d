/*
 * MediatR request with no response value naming the issue to solve and the logged user.
 */
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Requests;
public record RecognizanceIssueSolveInputPort(int RecognizanceIssueId, int LoggedUserId) : IRequest;
