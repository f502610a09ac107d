/*
 * MediatR command with the editable cancellation data and the user id; it carries no output port
 * and returns no value.
 */
using UseCasesDTOs.Recognizance;
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationCreateInputPort(
    RecognizanceCancellationCommonEditableData CreateData,
    int LoggedUserId
    ) : IRequest;
