using MediatR;
using UseCasesDTOs.Recognizance;

namespace UseCases.RecognizanceUseCases.Requests;

/// <summary>
/// UpdateData.Id picks the recognizance to change; returns no value.
/// </summary>
public record RecognizanceUpdateInputPort(RecognizanceUpdateData UpdateData, int LoggedUserId) : IRequest;
