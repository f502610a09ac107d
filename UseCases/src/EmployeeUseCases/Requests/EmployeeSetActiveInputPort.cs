namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    /// <summary>
    /// Activates the employee named by EmployeeId; LoggedUserId names the acting user.
    /// </summary>
    public record EmployeeSetActiveInputPort
        (
            int EmployeeId,
            int LoggedUserId
        ) : IRequest;
}
