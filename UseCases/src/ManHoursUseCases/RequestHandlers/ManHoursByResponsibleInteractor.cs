/*
 * Lists one period's man-hour rows through a MediatR request handler. It loads the rows from the
 * read repository with their projects, employees and expenses, and empties the list while the
 * period's review step is below 3. It then applies the non-deleted currency history to each
 * project's expenses and hands the list to the request's output port. Any exception is rethrown as
 * a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    public class ManHoursByResponsibleInteractor : AsyncRequestHandler<ManHoursByResponsibleInputPort>
    {
        private readonly ITelnelorReadRepository _repository;
        public ManHoursByResponsibleInteractor(ITelnelorReadRepository repository) =>
            _repository = repository;

        protected override async Task Handle(ManHoursByResponsibleInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Only hours in the requested period are returned, only for employees with
                // CanRegisterHH set, and never rows whose status is ApprovedByNorvatec.
                var manHours = await _repository.Search<ManHours>(p =>
                    p.ManHoursEmployee.ManHoursPeriodId == request.PeriodId &&
                    p.ManHoursEmployee.CanRegisterHH == true &&
                    p.Status != ManHoursEnum.ApprovedByNorvatec, new IncludeSpecificationBase<ManHours>[]
                    {
                        new IncludeSpecificationBase<ManHours>
                        {
                            // The Project include appears twice: this one loads the business unit,
                            // and the last one loads only expenses with ExpenseId 1 together with
                            // their CurrencyType.
                            Include = d => d.Project,
                            ThenIncludes = {d => (d as Project).TelnelorBusinessUnit}
                        },

                        new IncludeSpecificationBase<ManHours>
                        {
                            Include = h => h.ManHoursEmployee,
                            ThenIncludes ={ e => (e as ManHoursEmployee).ManHoursPeriod }
                        },

                        new IncludeSpecificationBase<ManHours>
                        {
                            Include = h => h.ManHoursEmployee,
                            ThenIncludes ={ e => (e as ManHoursEmployee).EmployeeBusinessUnit }
                        },

                        new IncludeSpecificationBase<ManHours>
                        {
                            Include = h => h.ManHoursEmployee,
                            ThenIncludes ={ e => (e as ManHoursEmployee).Employee }
                        },

                        new IncludeSpecificationBase<ManHours>
                        {
                            Include = d => d.Project,
                            ThenIncludes = { d => (d as Project).Expenses.Where(e => e.ExpenseId == 1), x => (x as ProjectExpense).CurrencyType }
                        }
                });

                // The review step is read from the first row's period, which stands for the whole
                // list because every row matched the same PeriodId; it relies on the
                // ManHoursPeriod include above. With no rows, the fallback 1 is below 3, so the
                // list stays empty. A step of 2 clears the rows, while 3 or more keeps them.
                if ((manHours.FirstOrDefault()?.ManHoursEmployee.ManHoursPeriod.ReviewStep ?? 1) < 3)
                    manHours = new();

                // This query runs even when the list was just emptied.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

                // This works on the projects loaded above, so it depends on the filtered Expenses
                // and CurrencyType includes being present.
                manHours.ForEach(x => { x.Project.SetExpensesExchange(currencyTypeHistory); });

                // The result goes out only through the output port, since Handle returns a bare
                // Task.
                request.OutputPort.Handle(manHours);
            }
            catch (Exception exception)
            {
                // Only the inner exception's message is passed on; its type and stack trace are
                // not.
                throw new GeneralException("Error al listar las HH", exception.Message);
            }


        }
    }
}
