/*
 * MediatR request for the project address report, carrying the logged-in user's id and a port for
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
    /// Plain IRequest returns nothing, so results reach callers only via OutputPort.
    /// </summary>
    public record ProjectAddressReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
