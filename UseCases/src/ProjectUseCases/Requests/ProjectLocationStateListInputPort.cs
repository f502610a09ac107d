/*
 * MediatR request with no inputs whose string list arrives through OutputPort.
 */
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectLocationStateListInputPort(IOutputPort<IEnumerable<string>> OutputPort) : IRequest;
