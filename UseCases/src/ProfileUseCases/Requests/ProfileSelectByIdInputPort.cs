/*
 * MediatR request carrying the Id to select; it returns nothing itself, so any Profile result must
 * travel through OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProfileUseCases.Requests;

public record ProfileSelectByIdInputPort(int Id, IOutputPort<Profile> OutputPort)
    : IRequest;
