using MediatR;
using BELROREN.Domain.POCOEntities.ClientInvoice;
using UseCases._Common.Ports;
using UseCasesDTOs.Recognizance;

namespace UseCases.RecognizanceUseCases.Requests;

/// <summary>
/// The created recognizance reaches the caller through OutputPort.
/// </summary>
public record RecognizanceCreateInputPort(RecognizanceCreateData CreateData, int LoggedUserId, IOutputPort<Recognizance> OutputPort) : IRequest;
