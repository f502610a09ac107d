/*
 * Answers a request for the man-hour entries of one period. It loads every non-draft entry in that
 * period, together with its project, the employee and the related units, extensions, currencies
 * and one kind of project expense. The whole list is emptied when the period's statuses fall
 * outside a set band. Each remaining entry's project expenses and employee then get exchange
 * values from the non-inactive currency history. The list goes to the request's output port, and
 * any exception is rethrown as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers;
/// <summary>
/// Writes nothing back and returns no value; the request's output port is the only channel for
/// results.
/// </summary>
public class ManHoursExtendedListInteractor : AsyncRequestHandler<ManHoursExtendedListInputPort> {
    /// <summary>
    /// A read repository supplied through the constructor; both queries in Handle go through it.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;
    public ManHoursExtendedListInteractor(ITelnelorReadRepository repository) {
        _repository = repository;
    }
    protected override async Task Handle(ManHoursExtendedListInputPort request, CancellationToken cancellationToken) {
        try {
            // Each IncludeSpecificationBase loads one navigation path, and its ThenIncludes go one
            // level deeper per step by casting to the previous step's type. The final path loads
            // only expenses whose ExpenseId equals 1, plus their currency type.
            var listResult = await _repository
                .Search<ManHours>(
                    p => p.ManHoursEmployee.ManHoursPeriodId == request.ManHoursPeriodId && p.Status != ManHoursEnum.Draft,
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = d => d.Project,
                        ThenIncludes = { p => (p as Project).TelnelorBusinessUnit },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = d => d.Project,
                        ThenIncludes = { p => (p as Project).Region },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).ManHoursPeriod },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = {
                            e => (e as ManHoursEmployee).Employee,
                            e => (e as Employee).EmployeeExtension,
                            e => (e as EmployeeExtension).TelnelorUnit,
                        },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = {
                            e => (e as ManHoursEmployee).Employee,
                            e => (e as Employee).EmployeeExtension,
                            e => (e as EmployeeExtension).CurrencyType,
                        },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).EmployeeBusinessUnit },
                    },
                    new IncludeSpecificationBase<ManHours>()
                    {
                        Include = d => d.Project,
                        ThenIncludes = {
                            p => (p as Project).Expenses
                                .Where(e => e.ExpenseId == 1),
                            x => (x as ProjectExpense).CurrencyType,
                        },
                    }
                );

            // Any entry ranked below Pending, or every entry at Approved, empties the whole list
            // rather than filtering single rows.
            if (listResult.Any(p => p.Status < ManHoursEnum.Pending) ||
                listResult.All(p => p.Status == ManHoursEnum.Approved)
            ) {
                // All is true on an empty list, so a period with no rows still yields an empty
                // list. Example: statuses Pending and Approved pass both tests, so both rows are
                // kept.
                listResult = new();
            }

            // The currency history is loaded without tracking or a period filter, so every
            // non-inactive row is passed to each entry.
            var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(
                x => x.Status != GeneralStatusEnum.Inactive
            );

            // This changes the loaded entities in place. If a Project or ManHoursEmployee is null,
            // the exception is caught below and wrapped.
            listResult.ForEach(x => {
                x.Project.SetExpensesExchange(currencyTypeHistory);
                x.ManHoursEmployee.SetExchange(currencyTypeHistory);
            });

            // The port may receive an empty list, either because nothing matched or because of the
            // status rule above.
            request.OutputPort.Handle(listResult);
        } catch (Exception err) {
            // Only the inner exception's message text goes into the new exception; the inner
            // exception object itself is not passed on.
            throw new GeneralException("Error al listar las HH", err.Message);
        }
    }
}
