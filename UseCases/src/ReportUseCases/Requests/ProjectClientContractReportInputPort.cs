/*
 * MediatR request for the client contract report, pairing the logged-in user's id with the port
 * that receives projects.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// Send yields no value; the handler must hand projects to OutputPort.
    /// </summary>
    public record ProjectClientContractReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
