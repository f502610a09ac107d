namespace UseCases.EmployeeUseCases.Requests
{
    using UseCases._Common.Ports;
    using MediatR;

    using BELROREN.Domain.POCOEntities.HumanResources;

    using System.Collections.Generic;

    /// <summary>
    /// Employees holding the profile ProfileId, as main or extra profile.
    /// </summary>
    public record EmployeeSimpleListByProfileInputPort
        (
            int ProfileId,
            IOutputPort<IEnumerable<Employee>> OutputPort
        ) : IRequest;
}
