/*
 * Same fields as the advanced profile list request. Only the distinct record type lets MediatR
 * route it to a different handler.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProfileUseCases.Requests;

public record ProfileSimpleListInputPort(IOutputPort<IEnumerable<Profile>> OutputPort)
    : IRequest;
