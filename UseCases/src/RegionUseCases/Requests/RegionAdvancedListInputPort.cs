/*
 * MediatR request without a response, holding an output port for Region sequences.
 */
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.RegionUseCases.Requests;

public record RegionAdvancedListInputPort(IOutputPort<IEnumerable<BELROREN.Domain.POCOEntities.CatalogEntities.Region>> OutputPort) : IRequest;
