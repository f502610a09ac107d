namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    /// <summary>
    /// Temporarily activates the employee named by EmployeeId; LoggedUserId names the acting user.
    /// </summary>
    public record EmployeeSetTempActiveInputPort
        (
            int EmployeeId,
            int LoggedUserId
        ) : IRequest;
}
