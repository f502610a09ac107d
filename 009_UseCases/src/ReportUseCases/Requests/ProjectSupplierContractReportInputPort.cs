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
    /// LoggedUserId is the user the report runs for; results go to OutputPort, not Send's return.
    /// </summary>
    public record ProjectSupplierContractReportInputPort(
    int LoggedUserId,
    IOutputPort<IEnumerable<Project>> OutputPort
    ) : IRequest;
}
