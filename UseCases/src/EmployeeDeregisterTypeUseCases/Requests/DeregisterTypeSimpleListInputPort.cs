/*
 * MediatR listing request whose only field is the output port that receives DeregisterType items.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.EmployeeDeregisterTypeUseCases.Requests;


public record DeregisterTypeSimpleListInputPort( IOutputPort<IEnumerable<DeregisterType>> OutputPort) : IRequest;
