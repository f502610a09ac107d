/*
 * MediatR request carrying new-employee data and the logged user's id; the resulting Employee is
 * reported through the output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using UseCasesDTOs.Employee;

    public record EmployeeCreateInputPort
        (
            EmployeeCreateData Employee,
            int LoggedUserId,
            IOutputPort<Employee> OutputPort
        ) : IRequest;
}
