using BELROREN.Domain.DomainServices.ExtensionMethodsForEntity;
using BELROREN.Domain.POCOEntities.MainEntity;
using BELROREN.Domain.SharedMethods;
using MediatR;
using UseCases._Common.Ports;
using UseCases._Common.Request;
using UseCases._Common.Response;
using CWBase = BELROREN.Domain.POCOEntities.MainEntity;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ReportUseCases.Requests
{
    /// <summary>
    /// Positional record equality: two requests with equal LoggedUserId and OutputPort compare
    /// equal.
    /// </summary>
    public record ProjectContactReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
