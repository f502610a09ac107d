/*
 * Fetches employees that have an extension record and are Active, Deregistered or TemporalActive.
 * It asks the read repository to bring along each extension's business unit and Telnelor unit,
 * then hands the result to the request's output port, which is the only way the data leaves the
 * handler.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ReportUseCases.Requests;

namespace UseCases.ReportUseCases.RequestHandlers;

public class ReportEmployeeDetailInteractor : AsyncRequestHandler<ReportEmployeeDetailInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ReportEmployeeDetailInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ReportEmployeeDetailInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The status test is an allow-list of three values, so any other status is left out,
            // and employees without an EmployeeExtension are dropped before the status is checked.
            var employee = await _repository.Search<BELROREN.Domain.POCOEntities.HumanResources.Employee>(p => p.EmployeeExtension != null && (p.Status == BELROREN.Domain.Enums.EmployeeStatusEnum.Active || p.Status == BELROREN.Domain.Enums.EmployeeStatusEnum.Deregistered || p.Status == BELROREN.Domain.Enums.EmployeeStatusEnum.TemporalActive),
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>[]
                {
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        // The as-cast lets the ThenIncludes lambda reach members declared on
                        // EmployeeExtension.
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { e => (e as EmployeeExtension).BusinessUnit }
                    },
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.HumanResources.Employee>
                    {
                        Include = e => e.EmployeeExtension,
                        ThenIncludes = { e => (e as EmployeeExtension).TelnelorUnit }
                    },
                });

            request.OutputPort.Handle(employee);
        }
        catch (Exception e)
        {
            // Any failure, whether from the query or from the output port, is rethrown as a
            // GeneralException that carries only the original message.
            throw new GeneralException("Error al obtener el reporte", e.Message);
        }
    }
}
