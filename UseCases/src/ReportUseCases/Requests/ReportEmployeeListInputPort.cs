/*
 * MediatR request for the employee list report, carrying only the port that receives the
 * employees, with no user id.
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
    /// No response type is declared, so the employee list reaches callers through OutputPort alone.
    /// </summary>
    public record ReportEmployeeListInputPort (
    IOutputPort<IEnumerable<Employee>> OutputPort
    ) : IRequest;
}
