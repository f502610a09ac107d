/*
 * Loads one man-hours record by id with its project, business unit, employee data, period and
 * selected project expenses, then hands the currency exchange history to the project and employee
 * entries before passing the entity to the request's output port. The handler returns nothing
 * itself; callers get the result through the output port. Any failure, including a missing record,
 * is rethrown as a GeneralException.
 */
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using FluentValidation;
using MediatR;
using UseCases.ManHoursUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.ManHoursUseCases.RequestHandlers;

/// <summary>
/// The handler has no MediatR response type, so the loaded entity goes out only through
/// request.OutputPort.
/// </summary>
public class ManHoursByIdInteractor : AsyncRequestHandler<ManHoursByIdInputPort>
{
    private readonly ITelnelorReadRepository _repository;

    public ManHoursByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ManHoursByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Each include spec names a root navigation and a chain of ThenIncludes, where every
            // step casts the previous step's type. ManHoursEmployee appears in several specs
            // because each chain ends at a different leaf (unit, job title, currency type). The
            // last spec limits Project.Expenses to those with ExpenseId equal to 1 before
            // including their currency type.
            var manHours = await _repository.SingleOrDefault<ManHours>(p => p.Id == request.ManHoursId,
                new IncludeSpecificationBase<ManHours>
                {
                    Include = d => d.Project,
                    ThenIncludes =
                    {
                        p => (p as Project).TelnelorBusinessUnit
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = h => h.ManHoursEmployee,
                    ThenIncludes =
                    {
                        e => (e as ManHoursEmployee).ManHoursPeriod
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = h => h.ManHoursEmployee,
                    ThenIncludes =
                    {
                        e => (e as ManHoursEmployee).Employee,
                        e => (e as Employee).EmployeeExtension,
                        e => (e as EmployeeExtension).TelnelorUnit
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = h => h.ManHoursEmployee,
                    ThenIncludes =
                    {
                        e => (e as ManHoursEmployee).Employee,
                        e => (e as Employee).EmployeeExtension,
                        e => (e as EmployeeExtension).EmployeeJobTitle
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = h => h.ManHoursEmployee,
                    ThenIncludes =
                    {
                        e => (e as ManHoursEmployee).Employee,
                        e => (e as Employee).EmployeeExtension,
                        e => (e as EmployeeExtension).CurrencyType
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = h => h.ManHoursEmployee,
                    ThenIncludes =
                    {
                        e => (e as ManHoursEmployee).EmployeeBusinessUnit
                    }
                },
                new IncludeSpecificationBase<ManHours>
                {
                    Include = d => d.Project,
                    ThenIncludes =
                    {
                        p => (p as Project).Expenses.Where(e => e.ExpenseId == 1),
                        x => (x as ProjectExpense).CurrencyType
                    }
                });

            // This throw is inside the try, so the catch below rewraps it with the generic
            // message.
            if (manHours is null)
            {
                throw new GeneralException("El registro no existe");
            }

            // Queried only after the record is found. All non-deleted history is read untracked
            // and must be loaded before the two Set calls below.
            var exchangeHistoryList = await _repository.SearchNoTracking<CurrencyTypeHistory>(
                x => x.Status != GeneralStatusEnum.Deleted);

            // Relies on Project and its expenses being loaded by the includes above.
            manHours.Project.SetExpensesExchange(exchangeHistoryList);

            manHours.ManHoursEmployee.SetExchange(exchangeHistoryList);

            request.OutputPort.Handle(manHours);
        }
        catch (Exception e)
        {
            // Only e.Message is passed on, not the exception object itself.
            throw new GeneralException("Error al seleccionar la HH", e.Message);
        }
    }
}
