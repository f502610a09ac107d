/*
 * Deletes a client document whatever its status. It loads the document by id, checks that the
 * acting user exists and is not deleted, removes the document, saves, and then publishes a
 * deletion event. Unlike the other flow handlers, the event carries the whole User entity rather
 * than only the employee's full name.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using MediatR;
using BELROREN.Domain.POCOEntities.Client;
using UseCases.ClientDocumentUseCases.Requests;
using UseCases.ClientDocumentUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Enums;

namespace UseCases.ClientDocumentUseCases.RequestHandlers
{
    public class ClientDocumentDeleteInteractor : AsyncRequestHandler<ClientDocumentDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentDeleteInteractor
        (
            ITelnelorRepository repository, 
            IUnitOfWork unitOfWork, 
            IMediator mediator
        )
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ClientDocumentDeleteInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // No include specifications are passed here, unlike the approve and select-by-id
                // handlers.
                ClientDocument? clientDocument = await _repository.SingleOrDefault<ClientDocument>(d => d.Id == request.ClientDocumentId);
                if (clientDocument == null)
                {
                    throw new GeneralException($"El registro no existe");
                }

                // The user is checked after the document, so a missing document is reported first
                // even when the user is also invalid.
                User? loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)
                );
                if (loggedUser == null)
                {
                    throw new GeneralException($"El usuario registrado no existe");
                }

                _repository.Delete(clientDocument);
                await _unitOfWork.SaveChangesAsync();

                // The published document is the same in-memory instance passed to Delete, so event
                // handlers see its last loaded values.
                await _mediator.Publish(new ClientDocumentDeleteEvent(clientDocument, loggedUser), cancellationToken);
            }
            catch (Exception exception)
            {
                throw new GeneralException($"Error al eliminar el documento del cliente.", exception.Message);
            }
        }
    }
}
