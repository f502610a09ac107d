/*
 * Soft-deletes a DeregisterType and announces it. Handle finds the record among those not already
 * Deleted and requires a signed-in user that is not Deleted. It then sets the record's status to
 * Deleted and saves. Finally it publishes an event carrying the record and the employee's full
 * name.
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
    /// Punto de entrada para la interacción de eliminación de las razones de bajas
    /// </summary>
    public class DeregisterTypeDeleteInteractor : AsyncRequestHandler<DeregisterTypeDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public DeregisterTypeDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(DeregisterTypeDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Records already in Deleted status count as missing, so deleting the same id
                // twice fails with the not-found error.
                DeregisterType? deregisterType = await _repository.SingleOrDefault<DeregisterType>(t => t.Id == request.Id && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (deregisterType is null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Employee is included because its FullName is read for the event, and the user is
                // checked before any change is made.
                User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Baja lógica: el registro se conserva con estatus eliminado
                deregisterType.Status = BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;
                _repository.Update(deregisterType);
                // The save comes before Publish, so handlers only run once the change is stored.
                await _unitOfWork.SaveChangesAsync();

                // Enviar una notificación de evento de que se eliminó el registro
                await _mediator.Publish(new DeregisterTypeDeleteEvent(deregisterType, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Any exception is rewrapped, including one thrown by a notification handler after
                // the save; in that case the record stays deleted even though the caller sees an
                // error.
                throw new GeneralException("Error al eliminar el registro", ex.Message);
            }
        }
    }
}
