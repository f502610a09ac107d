/*
 * MediatR request for the employee detail report; unlike the project reports it carries no user
 * id, only the port.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// The handler delivers employees through OutputPort, because IRequest here returns no value.
    /// </summary>
    public record ReportEmployeeDetailInputPort (
    IOutputPort<IEnumerable<Employee>> OutputPort
    ) : IRequest;
}
