/*
 * Request for the simple list of client acceptances, delivered through the output port.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ClientAcceptanceUseCases.Requests;

public record ClientAcceptanceSimpleListInputPort(IOutputPort<IEnumerable<ClientAcceptanceBy>> OutputPort) : IRequest;
