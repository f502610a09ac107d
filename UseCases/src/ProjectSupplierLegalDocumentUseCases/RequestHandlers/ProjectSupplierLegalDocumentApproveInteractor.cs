/*
 * Loads a supplier legal document with its project supplier, project, supplier and payments, and
 * checks it against the acting user, the supplier status and the payment plan. If its status is
 * still open for approval, it sets Approved, saves and publishes
 * ProjectSupplierLegalDocumentApprovedEvent with the user's full name. Every failure is rewrapped
 * in one GeneralException that carries the inner message.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers;

/// <summary>
/// Approves a project supplier's legal document after the same checks as sending it to approval
/// (active supplier, payment plan equal to the subtotal); documents pending approval or rejected
/// become Approved, any other status is left as it is.
/// </summary>
public class ProjectSupplierLegalDocumentApproveInteractor : AsyncRequestHandler<ProjectSupplierLegalDocumentApproveInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    /// <summary>
    /// The tuple assignment sets all three dependencies in one expression.
    /// </summary>
    public ProjectSupplierLegalDocumentApproveInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) =>
        (_repository, _unitOfWork, _mediator) = (repository, unitOfWork, mediator);

    protected override async Task Handle(ProjectSupplierLegalDocumentApproveInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // Supplier and SupplierPayments are included because the two checks below read them.
            var projectSupplierLegalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(p => p.Id == request.SupplierLegalDocumentId,
                new IncludeSpecificationBase<ProjectSupplierLegalDocument> { Include = d => d.ProjectSupplier, ThenIncludes = { s => (s as ProjectSupplier).Project } },
                new IncludeSpecificationBase<ProjectSupplierLegalDocument> { Include = d => d.ProjectSupplier, ThenIncludes = { s => (s as ProjectSupplier).Supplier } },
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.SupplierPayments));
            if (projectSupplierLegalDocument is null) { throw new GeneralException("El registro no existe"); }

            var loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));
            if (loggedUser is null) { throw new GeneralException("El usuario registrado no existe"); }

            // Only an Active supplier passes; the supplier's name is put into the message.
            if (projectSupplierLegalDocument.ProjectSupplier.Supplier.Status != GeneralStatusEnum.Active)
            {
                throw new GeneralException($"El proveedor asignado {projectSupplierLegalDocument.ProjectSupplier.Supplier.Name} no está activo");
            }

            // This is exact decimal equality with no rounding. A subtotal of 1000 with payments of
            // 600 and 400 plus a canceled 200 passes, while 600 and 399.99 fails.
            if (projectSupplierLegalDocument.SubTotal != projectSupplierLegalDocument.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal))
            {
                throw new GeneralException("El documento/contrato del proveedor tiene discrepancias en la planificación de pagos");
            }

            // This runs after the checks, so a document already Approved but with a broken plan
            // still throws. One that passes the checks just returns, with no save and no event.
            if (projectSupplierLegalDocument.Status is not (GenericFlowStatusEnum.Pending or GenericFlowStatusEnum.Rejected))
            {
                return;
            }

            projectSupplierLegalDocument.Status = GenericFlowStatusEnum.Approved;
            // Update marks the document as modified, and SaveChangesAsync writes the new status.
            _repository.Update(projectSupplierLegalDocument);
            await _unitOfWork.SaveChangesAsync();

            // The event is published only after the save, so its handlers see the stored Approved
            // status.
            await _mediator.Publish(new ProjectSupplierLegalDocumentApprovedEvent(projectSupplierLegalDocument, loggedUser.Employee.FullName), cancellationToken);
        }
        catch (Exception ex)
        {
            throw new GeneralException("Error al aprobar el documento/contrato del proveedor", ex.Message);
        }
    }
}
