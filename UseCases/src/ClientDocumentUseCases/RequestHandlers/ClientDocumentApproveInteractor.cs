/*
 * Approves a client document. It loads the document with its unsolved issues and the acting user
 * with their employee record. Only when the document is in Draft or Pending does it mark those
 * issues solved, set the status to Approved, save through the unit of work and then publish an
 * approval event carrying the employee's full name. Any failure, including the not-found checks,
 * surfaces as a GeneralException with the inner message as its second argument.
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
using BELROREN.Domain.Enums;

namespace UseCases.ClientDocumentUseCases.RequestHandlers
{
    public class ClientDocumentApproveInteractor : AsyncRequestHandler<ClientDocumentApproveInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ClientDocumentApproveInteractor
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

        protected override async Task Handle(ClientDocumentApproveInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The include filters issues to Solved == false, so the loop below only touches
                // open issues, such as those the reject handler records.
                ClientDocument? clientDocument = await _repository.SingleOrDefault<ClientDocument>(
                    d => d.Id == request.ClientDocumentId,
                    new IncludeSpecificationBase<ClientDocument>(x => x.ClientDocumentIssues.Where(i => i.Solved == false))
                );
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

                // Any other status, such as Approved or Rejected, falls through with no change, no
                // save, no event and no error.
                switch (clientDocument.Status)
                {
                    case GenericFlowStatusEnum.Draft:
                    case GenericFlowStatusEnum.Pending:

                        clientDocument.ClientDocumentIssues.ToList().ForEach(c => c.Solved = true);                        
                        clientDocument.Status = GenericFlowStatusEnum.Approved;
                        _repository.Update(clientDocument);
                        // Saving before publishing means the event is raised only after the change
                        // is stored; if the save throws, nothing is published.
                        await _unitOfWork.SaveChangesAsync();

                        await _mediator.Publish(new ClientDocumentApproveEvent(clientDocument, loggedUser.Employee.FullName), cancellationToken);

                        break;

                }
            }
            catch (Exception exception)
            {
                // This also catches the two not-found exceptions above, so callers see this
                // message with the specific one passed as detail.
                throw new GeneralException($"Error al aprobar el documento del cliente", exception.Message);
            }
        }
    }
}
