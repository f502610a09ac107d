/*
 * A parameterless MediatR request whose single output port receives an Employee collection as the
 * report result.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ReportUseCases.Requests
{
    public record ReportEmployeeSystemInputPort(IOutputPort<IEnumerable<Employee>> OutputPort) : IRequest;
}
