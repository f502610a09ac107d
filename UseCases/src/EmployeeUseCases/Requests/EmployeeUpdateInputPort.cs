namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    using UseCasesDTOs.Employee;

    /// <summary>
    /// LoggedUserId names the acting user, not the employee being updated.
    /// </summary>
    public record EmployeeUpdateInputPort
        (
            EmployeeUpdateData Employee,
            int LoggedUserId
        ) : IRequest;
}
