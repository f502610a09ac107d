/*
 * MediatR request for the advanced employee list; the handler returns no value, so results come
 * back through OutputPort.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using System.Collections.Generic;

    public record EmployeeAdvancedListInputPort(IOutputPort<IEnumerable<Employee>> OutputPort) : IRequest;
}
