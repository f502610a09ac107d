/*
 * MediatR request shaped like RegionAdvancedListInputPort: no response, an output port for Region
 * sequences.
 */
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.RegionUseCases.Requests;

public record RegionSimpleListInputPort(IOutputPort<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.Region>> OutputPort) : IRequest;
