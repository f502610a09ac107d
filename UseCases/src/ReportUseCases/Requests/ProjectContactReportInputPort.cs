/*
 * MediatR request for the project contact report, holding the logged-in user's id and the port for
 * the projects.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// Results flow through OutputPort, since IRequest without a type argument returns no value.
    /// </summary>
    public record ProjectContactReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
