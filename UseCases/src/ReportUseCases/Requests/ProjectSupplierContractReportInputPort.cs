/*
 * MediatR request for the supplier contract report, holding the logged-in user's id and the port
 * that gets projects.
 */
using MediatR;
using UseCases._Common.Ports;
using CWBase = BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// Send returns no value, so projects come back only through OutputPort.
    /// </summary>
    public record ProjectSupplierContractReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
