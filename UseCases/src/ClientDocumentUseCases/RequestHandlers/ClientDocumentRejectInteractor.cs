/*
 * Rejects a pending client document. It loads the document and the acting user with their employee
 * record. Only when the status is Pending does it set the status to Rejected and record a new
 * unsolved ClientDocumentIssue holding the request's notes and the employee's full name. It then
 * saves and publishes a rejection event. Documents in any other status are ignored without error.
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
    public class ClientDocumentRejectInteractor : AsyncRequestHandler<ClientDocumentRejectInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentRejectInteractor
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

        protected override async Task Handle(ClientDocumentRejectInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                ClientDocument? clientDocument = await _repository.SingleOrDefault<ClientDocument>(d => d.Id == request.ClientDocumentId);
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

                // Only Pending can be rejected. Draft documents must first go through the
                // for-approval handler, and approved ones cannot be rejected here.
                if (clientDocument.Status == GenericFlowStatusEnum.Pending)
                {
                    clientDocument.Status = GenericFlowStatusEnum.Rejected;
                    _repository.Update(clientDocument);

                    // The issue stays unsolved until the document is approved, when the approve
                    // handler sets Solved on every open issue; the select-by-id handler loads only
                    // these unsolved issues.
                    ClientDocumentIssue issue = new ClientDocumentIssue
                    {
                        ClientDocument = clientDocument,
                        DateTime = DateTime.Now,
                        RegisteredBy = loggedUser.Employee.FullName,
                        Description = request.Notes,
                        Solved = false
                    };
                    await _repository.Create(issue);
                    // A single SaveChangesAsync covers both the status update and the new issue,
                    // so both are stored by one call after both are queued.
                    await _unitOfWork.SaveChangesAsync();

                    await _mediator.Publish(new ClientDocumentRejectEvent(clientDocument, loggedUser.Employee.FullName), cancellationToken);
                }
            }
            catch (Exception exception)
            {
                throw new GeneralException($"Error al rechazar el documento", exception.Message);
            }
        }
    }
}
