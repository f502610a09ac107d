/*
 * Soft-deletes a client document type for the logged-in user and publishes a
 * ClientDocumentTypeDeleteEvent. The entry is looked up among rows not marked Deleted, and then
 * the user is resolved with its Employee. Only when both exist is the status set to Deleted, the
 * entity passed to Update and the change committed through the unit of work. The row is kept, and
 * the list and select-by-id handlers filter it out from then on.
 */
using MediatR;
using UseCases.ClientDocumentTypeUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Specifications;
using UseCases.ClientDocumentTypeUseCases.Notifications;

namespace UseCases.ClientDocumentTypeUseCases.RequestHandlers
{
    public class ClientDocumentTypeDeleteInteractor : AsyncRequestHandler<ClientDocumentTypeDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentTypeDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDocumentTypeDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // An entry that is already deleted (status Deleted) counts as missing, so deleting it a
                // second time fails with "El registro no existe".
                ClientDocumentType? clientDocumentType = await _repository.SingleOrDefault<ClientDocumentType>(
                    t => t.Id == request.ClientDocumentTypeId && t.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted);

                if (clientDocumentType == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // The record check runs before this lookup. When both the record and the user are
                // missing, the inner message therefore names the record.
                User? loggedUser = await _repository.SingleOrDefault<User>(
                    (p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted),
                        new IncludeSpecificationBase<User>(x => x.Employee));

                if (loggedUser == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // Only the status changes, while Description and Required keep their values.
                // Deleted is the status that every read in these handlers excludes.
                clientDocumentType.Status = BELROREN.Domain.Enums.GeneralStatusEnum.Deleted;
                _repository.Update(clientDocumentType);
                await _unitOfWork.SaveChangesAsync();

                // The event is raised after the save and carries the entity with its status
                // already set to Deleted.
                await _mediator.Publish(new ClientDocumentTypeDeleteEvent(clientDocumentType, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // The inner failure is rethrown under this generic message, with its own message
                // passed as the second argument.
                throw new GeneralException("Error al eliminar el tipo de documento del cliente", ex.Message);
            }
        }
    }
}
