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
    /// MediatR dispatches by request type, so this record needs its own handler despite identical
    /// fields.
    /// </summary>
    public record ProjectClientContractReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
