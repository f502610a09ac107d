/*
 * Registers a new salary record for an employee. Handle checks that the logged-in user exists and
 * is not deleted, and that the employee exists. It then builds an EmployeeSalary from the request
 * model and saves it through the repository and the unit of work. Last, it publishes
 * EmployeeSalaryCreateEvent so notification handlers such as the audit logger can react.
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
    public class EmployeeSalaryCreateInteractor : AsyncRequestHandler<EmployeeSalaryCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeSalaryCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            this._repository = repository;
            this._unitOfWork = unitOfWork;
            this._mediator = mediator;
        }

        protected override async Task Handle(EmployeeSalaryCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Employee is included because its FullName is read for the event after the save.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                var employee = await this._repository.SingleOrDefault<Employee>(x => x.Id == request.Model.EmployeeId);

                if (employee == null)
                    throw new GeneralException("El colaborador no existe");


                // Only the date part of Updated is kept, so any time of day sent by the caller is
                // dropped.
                var salaries = new EmployeeSalary()
                {
                    EmployeeId = request.Model.EmployeeId,
                    SalaryTelnelor = request.Model.SalaryTelnelor,
                    SalaryNorvatec = request.Model.SalaryNorvatec,
                    Updated = request.Model.Updated.Date,
                };


                await this._repository.Create(salaries);
                await this._unitOfWork.SaveChangesAsync();

                // Publishing comes after SaveChangesAsync, so listeners see the stored record. A
                // failure in a listener still reaches the catch below even though the data is
                // already saved.
                await _mediator.Publish(new EmployeeSalaryCreateEvent(salaries, employee.FullName, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // The two validation errors thrown above are also caught here and end up as the
                // inner exception of this one.
                throw new GeneralException("Error al registrar los salarios", ex);
            }
        }
    }
}
