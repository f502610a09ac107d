/*
 * Asks for one Recognizance by id; as a plain IRequest it returns nothing, so OutputPort receives
 * the result.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.ClientInvoice;

namespace UseCases.RecognizanceUseCases.Requests;

public record RecognizanceByIdInputPort(int RecognizanceId, IOutputPort<Recognizance> OutputPort) : IRequest;
