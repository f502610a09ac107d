/*
 * MediatR request with no response value naming the issue to delete and the logged user.
 */
using MediatR;

namespace UseCases.RecognizanceIssueUseCases.Requests;

public record RecognizanceIssueDeleteInputPort(int RecognizanceIssueId, int LoggedUserId):IRequest;
