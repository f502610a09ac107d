/*
 * Updates the description of an existing deregister type. It loads the record, skipping ones
 * marked Deleted, checks the authenticated user, sets the trimmed description, commits through the
 * unit of work, and publishes an update event with the record and the employee's full name. The
 * record is checked before the user, so a missing record is reported even when the user is also
 * invalid.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.DeregisterTypeUseCases.Notifications;
using UseCases.DeregisterTypeUseCases.Requests;

namespace UseCases.DeregisterTypeUseCases.RequestHandlers
{
    /// <summary>
    /// Punto de entrada para la interacción de actualización de las razones de bajas
    /// </summary>
    public class DeregisterTypeUpdateInteractor : AsyncRequestHandler<DeregisterTypeUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public DeregisterTypeUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(DeregisterTypeUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {

                DeregisterType? deregisterType = await _repository.SingleOrDefault<DeregisterType>(t => t.Id == request.UpdateData.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (deregisterType is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Employee is included because its FullName goes into the published event.
                User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Only the description changes, and Status and the other fields keep their loaded
                // values. No separate update call is made on the repository before saving.
                deregisterType.Description = request.UpdateData.Description.Trim();

                await _unitOfWork.SaveChangesAsync();

                // Enviar una notificación de evento de que se actualizó el registro
                await _mediator.Publish(new DeregisterTypeUpdateEvent(deregisterType, loggedUser.Employee.FullName), cancellationToken);

            }
            catch (Exception ex)
            {
                // All errors, including the not-found and invalid-user ones, are rewrapped with
                // this message. The inner message is passed as the second argument.
                throw new GeneralException("Error al actualizar el registro", ex.Message);
            }
        }
    }
}
