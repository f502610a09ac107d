/*
 * MediatR request without a response, carrying invoice, recognizance and logged-user ids.
 */
using MediatR;

namespace UseCases.RecognizanceCancellationUseCases.Requests;

public record RecognizanceCancellationSetApprovedInputPort (int InvoiceId, int RecognizanceId, int LoggedUserId) : IRequest;
