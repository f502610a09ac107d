/*
 * Soft-deletes a business unit. It loads the unit and the logged-in user, sets the unit's status
 * to Deleted, saves, and publishes a BusinessUnitDeleteEvent that names the user's employee. The
 * row stays in storage, and the other queries in these handlers skip it through their Status
 * filters. Nothing is sent to the output port.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.TelnelorBusinessUnitUseCases.Notifications;
using UseCases.TelnelorBusinessUnitUseCases.Requests;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Specifications;

namespace UseCases.TelnelorBusinessUnitUseCases.RequestHandlers
{
    public class BusinessUnitDeleteInteractor : AsyncRequestHandler<BusinessUnitDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public BusinessUnitDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(BusinessUnitDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // An already deleted unit is not found here, so a second delete fails with 'El
                // registro no existe', wrapped by the catch.
                TelnelorBusinessUnit? businessUnit = await _repository.SingleOrDefault<TelnelorBusinessUnit>(t => t.Id == request.BusinessUnitId && t.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.EmployeeAdmin
                    },
                    new IncludeSpecificationBase<TelnelorBusinessUnit>
                    {
                        Include = p => p.Leader
                    });
                if (businessUnit is null)
                    throw new GeneralException("El registro no existe");

                // The user's Employee is included because its FullName goes on the delete event.
                BELROREN.Domain.POCOEntities.User? loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = x => x.Employee
                    }
                );

                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // Marking the unit Deleted also frees its description and leader for reuse, since
                // the create and update uniqueness checks ignore deleted units.
                businessUnit.Status = GeneralStatusEnum.Deleted;
                _repository.Update(businessUnit);
                await _unitOfWork.SaveChangesAsync();

                // The event is published only after the save has succeeded.
                await _mediator.Publish(new BusinessUnitDeleteEvent(businessUnit, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al eliminar la unidad de negocio", ex.Message);
            }
        }
    }
}
