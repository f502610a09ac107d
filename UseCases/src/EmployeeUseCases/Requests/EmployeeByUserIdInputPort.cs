/*
 * MediatR request to fetch the employee linked to a user identifier, with the Employee answered
 * through the output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    public record EmployeeByUserIdInputPort
        (
            int UserId,
            IOutputPort<Employee> OutputPort
        ) : IRequest;
}
