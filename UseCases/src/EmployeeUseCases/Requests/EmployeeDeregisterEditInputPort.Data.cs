namespace UseCases.EmployeeUseCases.Requests
{
    using MediatR;

    using UseCasesDTOs.Employee;

    /// <summary>
    /// The edited departure details travel in Info, as the controller sends them. Like deregister,
    /// there is no OutputPort.
    /// </summary>
    public record EmployeeDeregisterEditInputPort
        (
            EmployeeDeregisterData Info,
            int LoggedUserId
        ) : IRequest;
}
