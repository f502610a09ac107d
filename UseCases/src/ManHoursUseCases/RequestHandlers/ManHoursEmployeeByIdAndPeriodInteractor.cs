/*
 * Looks up one man-hours employee record by employee id and period id, and hands it to the
 * request's output port. The lookup also loads the employee with its extension's unit, job title
 * and currency type, plus the record's business unit and period. Any exception along the way,
 * including one raised by the output port, is rethrown as a GeneralException that keeps only the
 * original message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers;

public class ManHoursEmployeeByIdAndPeriodInteractor : AsyncRequestHandler<ManHoursEmployeeByIdAndPeriodInputPort>
{
    private readonly ITelnelorReadRepository _repository;
    
    public ManHoursEmployeeByIdAndPeriodInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ManHoursEmployeeByIdAndPeriodInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include chain repeats Employee then EmployeeExtension and ends on a different
            // leaf, because one chain reaches only one leaf. The casts type each ThenInclude
            // lambda to the previous level's entity.
            var result = await _repository.SingleOrDefault<ManHoursEmployee>(
                p => p.EmployeeId == request.EmployeeId && p.ManHoursPeriodId == request.PeriodId,
            new IncludeSpecificationBase<ManHoursEmployee>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    p => (p as Employee)!.EmployeeExtension,
                    p => (p as EmployeeExtension)!.TelnelorUnit
                }
            },
            new IncludeSpecificationBase<ManHoursEmployee>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    p => (p as Employee)!.EmployeeExtension,
                    p => (p as EmployeeExtension)!.EmployeeJobTitle
                }
            },
            new IncludeSpecificationBase<ManHoursEmployee>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    p => (p as Employee)!.EmployeeExtension,
                    p => (p as EmployeeExtension)!.CurrencyType
                }
            },
            new IncludeSpecificationBase<ManHoursEmployee>(p => p.EmployeeBusinessUnit),
            new IncludeSpecificationBase<ManHoursEmployee>(p => p.ManHoursPeriod)
            );
            
            // The null-forgiving operator only silences the compiler, so a null from the
            // repository is passed to the output port unchanged.
            request.OutputPort.Handle(result!);
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al seleccionar el colaborador en el periodo de HH", e.Message);
        }
    }
}
