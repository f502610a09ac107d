/*
 * Request carrying only an IOutputPort for a sequence of Client as its result.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientUseCases.Requests;

public record ClientAdvancedListInputPort(IOutputPort<IEnumerable<Client>> OutputPort) : IRequest;
