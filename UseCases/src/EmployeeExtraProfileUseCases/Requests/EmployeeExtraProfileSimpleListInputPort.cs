/*
 * MediatR request with no response value that pairs an employee id with an output port typed for a
 * sequence of extra profiles.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.EmployeeExtraProfileUseCases.Requests;
public record EmployeeExtraProfileSimpleListInputPort
    (
        int EmployeeId,
        IOutputPort<IEnumerable<EmployeeExtraProfile>> OutputPort
    ) : IRequest;
