/*
 * MediatR request for the project employee report, bundling the logged-in user's id with the
 * output port for projects.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// No response type, so projects are delivered only via OutputPort.
    /// </summary>
    public record ProjectEmployeeReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
