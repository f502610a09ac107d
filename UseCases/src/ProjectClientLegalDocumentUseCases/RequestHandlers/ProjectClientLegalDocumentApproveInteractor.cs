/*
 * Approves one client legal document for a project. The handler loads the document with its client
 * business, that business's documents, the project and the payments, and then loads the acting
 * user. It runs a chain of checks, each of which throws on failure. Only when every check passes
 * and the document is Pending or Rejected does it set the status to Approved, save through the
 * unit of work and publish an approval event carrying the document and the user. Every exception,
 * including the check failures, is rethrown as one general error.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers;

public class ProjectClientLegalDocumentApproveInteractor : AsyncRequestHandler<ProjectClientLegalDocumentApproveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectClientLegalDocumentApproveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async  Task Handle(ProjectClientLegalDocumentApproveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The nested include loads Documents through ClientBusiness. The later checks
            // dereference ClientBusiness, Documents and ClientPayments with the null-forgiving
            // operator, so removing any of these includes would make those checks fail.
            ProjectClientLegalDocument? clientLegalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                p => p.Id == request.ClientLegalDocumentId,
                new IncludeSpecificationBase<ProjectClientLegalDocument>
                {
                    Include = p => p.ClientBusiness!,
                    ThenIncludes = { cb => (cb as ClientBusiness)!.Documents! }
                },
                new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.Project!),
                new IncludeSpecificationBase<ProjectClientLegalDocument>(p => p.ClientPayments!));
            
            if (clientLegalDocument == null)
            {
                throw new GeneralException("El registro no existe");
            }
            // Users with status Deleted count as nonexistent.
            User? loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee!)
            );
          
          
            if (loggedUser == null)
            {
                throw new GeneralException("El usuario registrado no existe");
            }

            // Both null and 0 mean no client business is linked to the document.
            if (clientLegalDocument.ClientBusinessId is null or 0)
            {
                throw new GeneralException("No se ha especificado la razón social del cliente");
            }

            // Only Pending, Active and Inactive pass; any other status blocks approval.
            if (clientLegalDocument.ClientBusiness!.EntityStatus is not (ClientStatusEnum.Pending or ClientStatusEnum.Active or ClientStatusEnum.Inactive))
            {
                throw new GeneralException($"La razón social del cliente {clientLegalDocument.ClientBusiness.CommercialName} no está activa");
            }
    
            if (!clientLegalDocument.ClientBusiness.Documents!.Any())
            {
                throw new GeneralException($"La razón social {clientLegalDocument.ClientBusiness.CommercialName} no tiene documentos registrados");    
            }

            // Canceled payments are left out of the sum. Example: a SubTotal of 1000 with payments
            // of 600 and 400 plus a canceled 200 sums to 1000 and passes. Counting the canceled
            // payment would give 1200 and fail.
            if (clientLegalDocument.SubTotal != clientLegalDocument.ClientPayments!
                    .Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal))
            {
                throw new GeneralException($"El documento/contrato del cliente tiene discrepancias en la planificación de pagos");
            }
            
            // Any other status, such as Approved, returns without saving or publishing, so a
            // repeated request changes nothing.
            if (clientLegalDocument.Status is not (GenericFlowStatusEnum.Pending or GenericFlowStatusEnum.Rejected))
            {
                return;
            }
            clientLegalDocument.Status = GenericFlowStatusEnum.Approved;
            _repository.Update(clientLegalDocument);
            await _unitOfWork.SaveChangesAsync();

            // The event is published only after SaveChangesAsync completes, so its handlers
            // receive the document already marked Approved.
            await _mediator.Publish(new ProjectClientLegalDocumentApproveEvent(clientLegalDocument, loggedUser), cancellationToken);
        }
        catch (Exception ex)
        {
            // The specific messages thrown above reach the caller only as the second argument
            // here, inside this general message.
            throw new GeneralException("Error al aprobar el documento/contrato del cliente", ex.Message);
        }
    }
}
