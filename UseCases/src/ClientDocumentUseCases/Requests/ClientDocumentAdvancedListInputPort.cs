/*
 * Request for the documents of one client business id, delivered through the output port.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentAdvancedListInputPort(int ClientBusinessId, IOutputPort<IEnumerable<ClientDocument>> OutputPort) : IRequest;
