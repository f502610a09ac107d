/*
 * Edits the amounts and date of an existing salary record. Handle validates the logged-in user,
 * loads the record by the model's Id, and writes only when something differs. A change is saved
 * through the unit of work and announced with EmployeeSalaryUpdateEvent. A request that changes
 * nothing returns quietly, with no save and no event.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeSalariesUseCases.Notifications;
using UseCases.EmployeeSalariesUseCases.Requests;

namespace UseCases.EmployeeSalariesUseCases.RequestHandlers
{
    public class EmployeeSalaryUpdateInteractor : AsyncRequestHandler<EmployeeSalaryUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeSalaryUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            this._repository = repository;
            this._unitOfWork = unitOfWork;
            this._mediator = mediator;
        }

        protected override async Task Handle(EmployeeSalaryUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {

                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                var salary = await this._repository.SingleOrDefault<EmployeeSalary>(x => x.Id == request.Model.Id);

                if (salary == null)
                    throw new GeneralException("El registro no es válido");

                // Dates are compared through ToShortDateString, so only the calendar day counts. A
                // stored record and a request with equal salaries, whose Updated values fall on
                // the same day but at different times, compare equal and skip the update.
                if (salary.SalaryTelnelor != request.Model.SalaryTelnelor || salary.SalaryNorvatec != request.Model.SalaryNorvatec || salary.Updated.ToShortDateString() != request.Model.Updated.ToShortDateString())
                {
                    salary.SalaryTelnelor = request.Model.SalaryTelnelor;
                    salary.SalaryNorvatec = request.Model.SalaryNorvatec;
                    // Stored as the date part only, matching what the create path stores.
                    salary.Updated = request.Model.Updated.Date;

                    this._repository.Update(salary);
                    await this._unitOfWork.SaveChangesAsync();

                    await _mediator.Publish(new EmployeeSalaryUpdateEvent(salary, loggedUser.Employee.FullName), cancellationToken);
                }
            }
            catch (Exception ex)
            {
                // Validation failures above are wrapped here as well, as the inner exception.
                throw new GeneralException("Error al actualizar el registro", ex);
            }
        }
    }
}
