/*
 * MediatR request pairing an employee id with the output port meant to receive
 * EmployeeComputerSupplyLog results; Send itself returns no value.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.HumanResources;

namespace UseCases.EmployeeComputerSupplyLogUseCases.Requests;


public record EmployeeComputerSupplyLogAdvancedListInputPort(int EmployeeId, IOutputPort<IEnumerable<EmployeeComputerSupplyLog>> OutputPort) : IRequest;
