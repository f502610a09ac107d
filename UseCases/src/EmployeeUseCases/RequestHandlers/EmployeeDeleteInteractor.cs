/*
 * Deletes an employee record that is still in Draft status, then announces the deletion. Handle
 * looks the employee up while skipping soft-deleted rows and rejects any other status. It confirms
 * the requesting user is active, removes the row and commits through the unit of work. Only after
 * that does it publish an EmployeeDeleteEvent carrying the employee and the acting user's full
 * name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.EmployeeUseCases.Notifications;
using UseCases.EmployeeUseCases.Requests;

namespace UseCases.EmployeeUseCases.RequestHandlers
{
    public class EmployeeDeleteInteractor : AsyncRequestHandler<EmployeeDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public EmployeeDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(EmployeeDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Rows already marked Deleted are treated as missing, so a second request for the
                // same id fails here.
                var employee = await _repository.SingleOrDefault<Employee>(e => e.Id == request.EmployeeId && e.Status != EmployeeStatusEnum.Deleted);

                if (employee == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                if (employee.Status != EmployeeStatusEnum.Draft)
                {
                    throw new GeneralException("El registro tiene un status que no permite la acción");
                }

                // The Employee include is needed because the event published below reads the
                // logged user's employee name.
                var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Inactive, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                _repository.Delete<Employee>(employee);
                await _unitOfWork.SaveChangesAsync();

                // Publishing after SaveChangesAsync means notification handlers run only once the
                // deletion has been committed.
                await _mediator.Publish(new EmployeeDeleteEvent(employee, loggedUser.Employee!.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every failure, including the checks above, surfaces as one general error
                // carrying the inner message.
                throw new GeneralException("Error al eliminar el colaborador", ex.Message);
            }
        }
    }
}
