/*
 * MediatR request for employee address state names, reported as strings through the output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using System.Collections.Generic;

    public record EmployeeAddressStateListInputPort(IOutputPort<IEnumerable<string>> OutputPort) : IRequest;
}
