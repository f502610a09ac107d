/*
 * MediatR request with no return value, so documents listed for the employee id reach the caller
 * only through the supplied output port.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.EmployeeDocumentUseCases.Requests;

public record EmployeeDocumentAdvancedListInputPort( int EmployeeId, IOutputPort<IEnumerable<EmployeeDocument>> OutputPort ) : IRequest;
