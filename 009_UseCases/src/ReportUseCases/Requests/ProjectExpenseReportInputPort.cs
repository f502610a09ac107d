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
    /// Plain IRequest yields no value from Send; project results are delivered through OutputPort
    /// instead.
    /// </summary>
    public record ProjectExpenseReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
