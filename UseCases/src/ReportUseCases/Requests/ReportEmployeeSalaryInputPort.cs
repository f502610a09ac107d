/*
 * MediatR request with no filter fields, carrying only the output port that receives Employee
 * results.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.HumanResources;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ReportUseCases.Requests
{
    public record ReportEmployeeSalaryInputPort(IOutputPort<IEnumerable<Employee>> OutputPort) : IRequest;
}
