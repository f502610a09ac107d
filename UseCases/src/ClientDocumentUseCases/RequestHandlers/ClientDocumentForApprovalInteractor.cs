/*
 * Submits a client document for approval. It loads the document by the request's DocumentId and
 * the acting user with their employee record. It moves the document to Pending only if it is in
 * Draft or Rejected, then saves and publishes an event with the employee's full name. Documents in
 * other statuses are left untouched with no error.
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
    public class ClientDocumentForApprovalInteractor : AsyncRequestHandler<ClientDocumentForApprovalInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentForApprovalInteractor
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

        protected override async Task Handle(ClientDocumentForApprovalInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // This request names its id DocumentId, where the other handlers use
                // ClientDocumentId or Id.
                ClientDocument? clientDocument = await _repository.SingleOrDefault<ClientDocument>(d => d.Id == request.DocumentId);
                if (clientDocument == null)
                {
                    throw new GeneralException($"El registro no existe");
                }

                User? loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)
                );
                if (loggedUser == null)
                {
                    throw new GeneralException($"El usuario registrado no existe");
                }

                switch (clientDocument.Status)
                {
                    case GenericFlowStatusEnum.Draft:
                    // Rejected documents can be resubmitted here. Their open issues are not
                    // touched and stay unsolved until the approve handler marks them solved.
                    case GenericFlowStatusEnum.Rejected:

                        clientDocument.Status = GenericFlowStatusEnum.Pending;
                        _repository.Update(clientDocument);
                        // Publishing follows the save, so no event is raised if storing the status
                        // change fails.
                        await _unitOfWork.SaveChangesAsync();

                        await _mediator.Publish(new ClientDocumentForApprovalEvent(clientDocument, loggedUser.Employee.FullName), cancellationToken);

                        break;

                }
            }
            catch (Exception exception)
            {
                // Any exception, including the not-found checks, is rewrapped with this message.
                throw new GeneralException($"Error al actualizar el documento del cliente", exception.Message);
            }
        }
    }
}
