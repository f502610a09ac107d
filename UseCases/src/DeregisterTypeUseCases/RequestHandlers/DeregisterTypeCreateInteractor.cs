/*
 * Creates a deregister type record for an authenticated user. It checks the user, stores a new
 * active record with a trimmed description, commits it through the unit of work, and then
 * publishes a creation event that carries the record and the employee's full name. The repository,
 * unit of work and mediator are injected through the constructor, and the handler only reads them.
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
    /// Punto de entrada para la interacción de creación de razones de baja
    /// </summary>
    public class DeregisterTypeCreateInteractor : AsyncRequestHandler<DeregisterTypeCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public DeregisterTypeCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(DeregisterTypeCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Users marked Deleted count as absent. The Employee include is needed later for
                // the FullName in the event.
                User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // New records always start as Active. A description of "  Fibra  " is stored as
                // "Fibra".
                DeregisterType deregisterType = new()
                {
                    Description = request.CreateData.Description.Trim(),
                    Status = BELROREN.Domain.Enums.GeneralStatusEnum.Active,
                };

                await _repository.Create(deregisterType);

                // The event is published only after this commit, so it is raised only once
                // SaveChangesAsync has returned without error.
                await _unitOfWork.SaveChangesAsync();

                // Enviar una notificación de evento de que se creó la razón de baja
                await _mediator.Publish(new DeregisterTypeCreateEvent(deregisterType, loggedUser.Employee.FullName), cancellationToken);

            }
            catch (Exception ex)
            {
                // Every failure, including the invalid-user exception above, is rewrapped here.
                // The original message is passed as the second argument.
                throw new GeneralException("Error al crear un nuevo registro", ex.Message);
            }
        }
    }
}
