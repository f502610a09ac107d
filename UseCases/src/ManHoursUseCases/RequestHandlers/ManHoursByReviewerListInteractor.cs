/*
 * Builds the review list of one period for the signed-in user. It first checks that the user
 * exists and is not deleted. It then loads the matching entries with project, business unit,
 * period, employee and a filtered expense list. Finally it sets the project expense exchange
 * values from the non-deleted currency history and hands the entries to the output port. Any
 * failure is rethrown as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Lists the period's hours that the signed-in user reviews: those of employees whose business
    /// unit the user administers (or the user's own), as the operational approval takes them, and
    /// those of projects whose business unit the user leads, as the leader approval takes them.
    /// </summary>
    public class ManHoursByReviewerListInteractor : AsyncRequestHandler<ManHoursByReviewerListInputPort>
    {
        private readonly ITelnelorReadRepository _repository;

        public ManHoursByReviewerListInteractor(ITelnelorReadRepository repository)
        {
            _repository = repository;
        }

        protected override async Task Handle(ManHoursByReviewerListInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // A deleted account counts as no user, so it fails here just like an unknown id.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted);

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Only employees flagged CanRegisterHH are listed, so entries of employees without
                // that flag, such as those filled by the automatic assignment, are left out. An
                // entry matches when the user administers the employee's business unit, is the
                // employee, or leads the project's business unit, so one user may see both their
                // own and others' hours. The last include loads only the expenses with that
                // ExpenseId, along with their currency type.
                var manHours = await _repository.Search<ManHours>(p =>
                    p.ManHoursEmployee.ManHoursPeriodId == request.PeriodId &&
                    p.ManHoursEmployee.CanRegisterHH &&
                    (p.ManHoursEmployee.EmployeeBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId ||
                     p.ManHoursEmployee.EmployeeId == loggedUser.EmployeeId ||
                     p.Project.TelnelorBusinessUnit.LeaderId == loggedUser.EmployeeId),
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = d => d.Project,
                        ThenIncludes = { d => (d as Project).TelnelorBusinessUnit }
                    },
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).ManHoursPeriod }
                    },
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).EmployeeBusinessUnit }
                    },
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = h => h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).Employee }
                    },
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = d => d.Project,
                        ThenIncludes = { d => (d as Project).Expenses.Where(e => e.ExpenseId == 1), x => (x as ProjectExpense).CurrencyType }
                    });

                // The history is read without tracking, and the one list is shared by every
                // entry's project.
                var currencyTypeHistory = await _repository.SearchNoTracking<CurrencyTypeHistory>(x => x.Status != GeneralStatusEnum.Deleted);

                // Runs once per entry, so a project with several entries is processed once for
                // each of them.
                manHours.ForEach(x => { x.Project.SetExpensesExchange(currencyTypeHistory); });

                request.OutputPort.Handle(manHours);
            }
            catch (Exception exception)
            {
                throw new GeneralException("Error al listar las HH", exception.Message);
            }
        }
    }
}
