namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using System.Collections.Generic;

    /// <summary>
    /// Employees for the man-hours screens, as seen by the signed-in user.
    /// </summary>
    public record EmployeeForManHoursListInputPort
        (
            int LoggedUserId,
            IOutputPort<IEnumerable<Employee>> OutputPort
        ) : IRequest;
}
