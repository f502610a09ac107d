/*
 * MediatR command naming a cancellation by invoice id and recognizance id, plus the acting user's
 * id.
 */
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationDeleteInputPort(
    int InvoiceId,
    int RecognizanceId,
    int LoggedUserId
    ) : IRequest;
