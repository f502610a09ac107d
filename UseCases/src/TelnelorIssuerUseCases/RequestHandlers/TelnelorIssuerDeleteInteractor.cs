/*
 * Soft-deletes an issuer. It loads the issuer only if it is not already deleted and checks that
 * the logged-in user exists and is not deleted. It then sets the issuer's status to Deleted,
 * saves, and publishes a deletion event with the employee's full name. The row stays in the store,
 * so the other lookups shown filter it out by status.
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
    public class TelnelorIssuerDeleteInteractor : AsyncRequestHandler<TelnelorIssuerDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public TelnelorIssuerDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(TelnelorIssuerDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Because deleted issuers are excluded here, deleting the same id twice fails the
                // second time with the not-found message.
                var issuer = await _repository.SingleOrDefault<TelnelorIssuer>(e => e.Id == request.TelnelorIssuerId && e.Status != GeneralStatusEnum.Deleted);

                if (issuer == null) throw new GeneralException("El registro no existe");

                var loggedUser = await _repository
                    .SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

                issuer.Status = GeneralStatusEnum.Deleted;

                _repository.Update(issuer);
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new TelnelorIssuerDeleteEvent(issuer, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // The inner not-found and invalid-user exceptions are caught here too and
                // resurface only as the detail of this general error.
                throw new GeneralException("Error al eliminar el registro", ex.Message);
            }
        }

    }
}
