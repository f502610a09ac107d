using MediatR;

namespace UseCases.RecognizanceUseCases.Requests;

/// <summary>
/// Names the recognizance and the acting user; returns no value.
/// </summary>
public record RecognizanceSetApprovedInputPort(int RecognizanceId, int LoggedUserId) : IRequest;
