/*
 * MediatR request to deregister an employee, carrying the details and the logged user's id but no
 * output port.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    using UseCasesDTOs.Employee;

    public record EmployeeDeregisterInputPort
        (
            EmployeeDeregisterData Info,
            int LoggedUserId
        ) : IRequest;
}
