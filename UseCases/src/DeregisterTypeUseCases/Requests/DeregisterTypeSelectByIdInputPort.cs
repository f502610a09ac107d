/*
 * The deregister type with Id goes to OutputPort, since Send returns nothing.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.DeregisterTypeUseCases.Requests;

public record DeregisterTypeSelectByIdInputPort(int Id, IOutputPort<DeregisterType> OutputPort) : IRequest;
