/*
 * MediatR request without a response: a region Id plus a single-Region output port.
 */
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.RegionUseCases.Requests;

public record RegionByIdInputPort(int Id, IOutputPort<BELROREN.Domain.POCOEntities.CatalogEntities.Region> OutputPort) : IRequest;
