/*
 * MediatR request to delete an employee by id; it carries no output port, so callers get no data
 * back.
 */
namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    public record EmployeeDeleteInputPort
        (
            int EmployeeId,
            int LoggedUserId
        ) : IRequest;
}
