/*
 * MediatR request with no return value, carrying an id and an output port typed for LogEvent.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities;

namespace UseCases.LogEventUseCases.Requests;

public record LogEventByIdInputPort(string Id, IOutputPort<LogEvent> OutputPort) : IRequest;
