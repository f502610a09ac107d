namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using System.Collections.Generic;

    /// <summary>
    /// The signed-in user's profile decides which employees the list holds.
    /// </summary>
    public record EmployeeShortListInputPort
        (
            int LoggedUserId,
            IOutputPort<IEnumerable<Employee>> OutputPort
        ) : IRequest;
}
