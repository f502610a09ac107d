using MediatR;
using UseCasesDTOs.Issue;

namespace UseCases.RecognizanceIssueUseCases.Requests
{
	/// <summary>
	/// Input Port del UseCase "Guardar una RecognizanceIssue".
	/// </summary>
	/// <param name="RecognizanceIssue">Definición de la RecognizanceIssue a guardar.</param>
	public record RecognizanceIssueUpdateInputPort(IssueUpdateData RecognizanceIssue,int LoggedUserId) : IRequest;
}
