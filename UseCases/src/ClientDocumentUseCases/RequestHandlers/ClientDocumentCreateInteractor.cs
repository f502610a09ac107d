/*
 * Registers a new client document. It checks in turn that the acting user exists and is not
 * deleted, that the business exists, and that the document type exists and is not deleted. It then
 * builds the document from the request's file name, path and description, stores it as Pending and
 * saves. Finally it publishes a creation event with the employee's full name and gives the new
 * entity to the output port. The first failed check stops the flow before anything is written.
 */
using System.Linq.Expressions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.POCOEntities.Client;
using MediatR;
using UseCases.ClientDocumentUseCases.Requests;
using UseCases.ClientDocumentUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.Enums;

namespace UseCases.ClientDocumentUseCases.RequestHandlers
{
    public class ClientDocumentCreateInteractor : AsyncRequestHandler<ClientDocumentCreateInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentCreateInteractor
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

        protected override async Task Handle(ClientDocumentCreateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                User? loggedUser = await _repository.SingleOrDefault<User>(
                    p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>(x => x.Employee)
                );
                if (loggedUser == null)
                {
                    throw new GeneralException($"El usuario registrado no existe");
                }

                // Unlike the user and document type lookups, the business lookup has no status
                // filter.
                ClientBusiness? clientBusiness = await _repository.SingleOrDefault<ClientBusiness>(
                    cb => cb.Id == request.ClientDocument.ClientBusinessId
                );
                if (clientBusiness == null)
                {
                    throw new GeneralException($"La razón social no es válida");
                }

                ClientDocumentType? documentType = await _repository.SingleOrDefault<ClientDocumentType>(
                    t => t.Id == request.ClientDocument.DocumentTypeId && t.Status != GeneralStatusEnum.Deleted
                );
                if (documentType == null)
                {
                    throw new GeneralException($"El tipo de documento no es válido");
                }

                // New documents start as Pending rather than Draft, so they can be approved or
                // rejected at once without going through the for-approval handler.
                ClientDocument clientDocument = new ClientDocument
                {
                    FileName = request.ClientDocument.FileName,
                    FilePath = request.ClientDocument.FilePath,
                    Description = request.ClientDocument.Description,
                    ClientBusiness = clientBusiness,
                    DocumentType = documentType,
                    Status = GenericFlowStatusEnum.Pending
                };
                await _repository.Create(clientDocument);   
                // The event is published and the output port called only after SaveChangesAsync
                // completes, so a failed save produces neither.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ClientDocumentCreateEvent(clientDocument, loggedUser.Employee.FullName), cancellationToken);

                request.OutputPort.Handle(clientDocument);
            }
            catch (Exception exception)
            {
                // Every exception, including the validation ones above, is rewrapped with this
                // message and the inner message as detail.
                throw new GeneralException($"Error al registrar un documento del cliente.", exception.Message);
            }
        }
    }
}
