/*
 * Applies an update to an existing country. It loads the country and the logged-in user, ignoring
 * soft-deleted rows in both cases, copies the trimmed description and abbreviation onto the loaded
 * entity, commits through the unit of work, and then publishes a CountryUpdateEvent so the log
 * handler records the change. Every failure, including the two not-found checks, is rethrown as
 * one GeneralException with the original message as the second argument.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.CountryUseCases.Notifications;
using UseCases.CountryUseCases.Requests;

namespace UseCases.CountryUseCases.RequestHandlers
{
    public class CountryUpdateInteractor : AsyncRequestHandler<CountryUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public CountryUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(CountryUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Validar la existencia del registro
                Country? country = await _repository.SingleOrDefault<Country>(t => t.Id == request.Country.Id &&
                                                                          t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);
                if (country is null)
                    throw new GeneralException("El registro no existe");

                // The Employee navigation is loaded eagerly here because its FullName is read when
                // the event is built.
                User? loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                                                                 new IncludeSpecificationBase<User>(x => x.Employee!));
                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // si el registro existe, se actualiza
                country.Description = request.Country.Description.Trim();
                // The null-conditional call keeps a missing abbreviation as null instead of
                // throwing.
                country.Abbrev = request.Country.Abbrev?.Trim();

                _repository.Update(country);
                // Saving comes before publishing, so the log only ever sees a committed change. If
                // logging then fails, the update stays saved while this handler still reports an
                // error.
                await _unitOfWork.SaveChangesAsync();

                // Disparar un evento de notificación para que se registre la actualización en la bitácora
                await _mediator.Publish(new CountryUpdateEvent(country, loggedUser.Employee!.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                throw new GeneralException("Error al actualizar el registro", ex.Message);
            }
        }
    }
}
