/*
 * Updates an issuer's description and short name for the logged-in user. It loads the issuer by id
 * unless it is soft-deleted and validates the user along with their employee record. It then
 * overwrites the two fields with trimmed values, saves, and publishes an update event so the audit
 * handler logs the new state under the employee's full name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.TelnelorIssuerUseCases.Notifications;
using UseCases.TelnelorIssuerUseCases.Requests;

namespace UseCases.TelnelorIssuerUseCases.RequestHandlers
{
    public class TelnelorIssuerUpdateInteractor : AsyncRequestHandler<TelnelorIssuerUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public TelnelorIssuerUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(TelnelorIssuerUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Deleted issuers are treated as missing, so an update cannot edit a soft-deleted
                // record, and the status is left unchanged.
                var issuer = await _repository.SingleOrDefault<TelnelorIssuer>(e => e.Id == request.TelnelorIssuer.Id && e.Status != GeneralStatusEnum.Deleted);

                if (issuer == null) throw new GeneralException("El registro no existe");

                var loggedUser = await _repository
                    .SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                issuer.Description = request.TelnelorIssuer.Description.Trim();
                // The null-conditional lets a missing short name be stored as null, while the
                // description is trimmed directly.
                issuer.ShortName = request.TelnelorIssuer.ShortName?.Trim();

                _repository.Update(issuer);

                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new TelnelorIssuerUpdateEvent(issuer, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // All errors, including the not-found check above, surface as this general update
                // error with the original message as detail.
                throw new GeneralException("Error al actualizar el registro", ex.Message);
            }
        }
    }
}
