/*
 * MediatR request for the project expense report, carrying the logged-in user's id and the port
 * receiving projects.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// Non-generic IRequest: the caller gets projects through OutputPort, not a return value.
    /// </summary>
    public record ProjectExpenseReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
