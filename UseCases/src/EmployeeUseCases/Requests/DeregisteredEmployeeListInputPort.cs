/*
 * MediatR request whose handler returns no value and reports deregistered employees through the
 * carried output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using System.Collections.Generic;

    public record DeregisteredEmployeeListInputPort(IOutputPort<IEnumerable<DeregisteredEmployee>> OutputPort) : IRequest;
}
