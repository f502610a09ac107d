/*
 * MediatR request to fetch one employee by its identifier, with the Employee answered through the
 * output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    public record EmployeeByIdInputPort
        (
            int EmployeeId,
            IOutputPort<Employee> OutputPort
        ) : IRequest;
}
