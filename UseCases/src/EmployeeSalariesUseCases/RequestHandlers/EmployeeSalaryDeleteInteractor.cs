/*
 * Deletes one salary record by its Id. Handle validates the logged-in user (existing, not deleted,
 * with Employee loaded), loads the record and removes it. It commits through the unit of work and
 * then publishes EmployeeSalaryDeleteEvent carrying the removed entity and the acting user's name.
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
    public class EmployeeSalaryDeleteInteractor : AsyncRequestHandler<EmployeeSalaryDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeSalaryDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            this._repository = repository;
            this._unitOfWork = unitOfWork;
            this._mediator = mediator;
        }

        protected override async Task Handle(EmployeeSalaryDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {

                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                var salary = await this._repository.SingleOrDefault<EmployeeSalary>(x => x.Id == request.EmployeeSalaryId);

                // An unknown Id stops the handler before anything is deleted or published.
                if (salary == null)
                    throw new GeneralException("El registro no es válido");

                // The removal is committed by the SaveChangesAsync call that follows, and the
                // event is published only after that.
                this._repository.Delete(salary);
                await this._unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new EmployeeSalaryDeleteEvent(salary, loggedUser.Employee.FullName), cancellationToken);

            }
            catch (Exception ex)
            {
                // Every exception, including the two validation errors above, is wrapped in a
                // GeneralException with the original as inner exception.
                throw new GeneralException("Error al eliminar el registro", ex);
            }
        }
    }
}
