/*
 * MediatR request carrying issue creation data, the target recognizance id and the logged user id.
 */
using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.RecognizanceIssueUseCases.Requests;

	public record RecognizanceIssueCreateInputPort  (IssueCreateData RecognizanceIssue, int RecognizanceId, int LoggedUserId): IRequest;
