/*
 * MediatR request passing an int LoggedUserId along with the output port that receives Project
 * results.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ReportUseCases.Requests
{
    public record ReportProjectGeneralInputPort(int LoggedUserId, IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
}
