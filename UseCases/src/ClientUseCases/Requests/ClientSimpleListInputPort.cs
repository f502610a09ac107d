/*
 * Request carrying only an IOutputPort for a sequence of Client.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientUseCases.Requests;

public record ClientSimpleListInputPort(IOutputPort<IEnumerable<Client>> OutputPort) : IRequest;
