/*
 * MediatR request with no response type, so a profile list can reach the caller only through
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProfileUseCases.Requests;

public record ProfileAdvancedListInputPort(IOutputPort<IEnumerable<Profile>> OutputPort)
    : IRequest;
