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
    /// LoggedUserId is a plain int; this record rejects no value, zero or negative included.
    /// </summary>
    public record ProjectEmployeeReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
