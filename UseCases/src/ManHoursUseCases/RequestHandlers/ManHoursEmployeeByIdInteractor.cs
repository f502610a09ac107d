/*
 * Loads a man-hours employee by its own id, together with the employee, business unit, period and
 * every man-hours entry's project, including that project's business unit and its expenses with
 * their currency types. It then reads all currency type history rows whose status is not Deleted.
 * Each project uses them to set its expense exchange values before the record goes to the output
 * port. Failures, including an empty lookup result, are rethrown as a GeneralException that
 * carries only the original message.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers;

public class ManHoursEmployeeByIdInteractor : AsyncRequestHandler<ManHoursEmployeeByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ManHoursEmployeeByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ManHoursEmployeeByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Both ManHours chains repeat ManHours then Project because each chain ends on one
            // leaf. The second chain reaches ProjectExpense.CurrencyType, which the exchange step
            // below relies on.
            var result = await _repository.SingleOrDefault<ManHoursEmployee>(
                p => p.Id == request.ManHoursEmployeeId,
                new IncludeSpecificationBase<ManHoursEmployee>(p => p.Employee),
                new IncludeSpecificationBase<ManHoursEmployee>
                {
                    Include = p => p.ManHours,
                    ThenIncludes =
                    {
                        h => (h as ManHours)!.Project,
                        p => (p as Project)!.TelnelorBusinessUnit
                    }
                },
                new IncludeSpecificationBase<ManHoursEmployee>
                {
                    Include = p => p.ManHours,
                    ThenIncludes =
                    {
                        h => (h as ManHours)!.Project,
                        p => (p as Project)!.Expenses,
                        x => (x as ProjectExpense)!.CurrencyType
                    }
                },
                new IncludeSpecificationBase<ManHoursEmployee>(p => p.EmployeeBusinessUnit),
                new IncludeSpecificationBase<ManHoursEmployee>(p => p.ManHoursPeriod)
            );

            // All exchange rates are obtained to calculate the exchange in the current period.
            var currencyTypes = await _repository.SearchNoTracking<CurrencyTypeHistory>(
                x => x.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted
            );

            // A null result fails here when ManHours is read, and the catch turns that into a
            // GeneralException. An empty ManHours collection skips the exchange step.
            foreach (var current in result.ManHours.Select(x => x.Project))
            {
                current.SetExpensesExchange(currencyTypes);
            }

            // The output port receives the entity after its projects' expenses were updated.
            request.OutputPort.Handle(result);
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al consultar información del colaborador de HH", e.Message);
        }
    }
}
