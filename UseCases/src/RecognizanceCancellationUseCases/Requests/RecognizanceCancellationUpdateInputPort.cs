/*
 * Response-less MediatR request bundling editable cancellation data and the logged user's id.
 */
using MediatR;
using UseCasesDTOs.Recognizance;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationUpdateInputPort
	(RecognizanceCancellationCommonEditableData UpdateData, int LoggedUserId) : IRequest;
