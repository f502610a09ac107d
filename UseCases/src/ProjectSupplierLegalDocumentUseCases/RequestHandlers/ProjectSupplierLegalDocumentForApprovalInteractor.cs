/*
 * Moves a supplier legal document from Draft or Rejected to Pending for approval. It first loads
 * the document with its supplier, project and payments, and loads the logged-in user with their
 * employee record. The change is saved only if the supplier is active and the non-canceled
 * payments add up to the document subtotal. After saving, it publishes an event carrying the
 * document and the employee's full name. Any exception raised inside, including these validation
 * errors, is rethrown as a GeneralException with a generic message plus the original message.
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

public class ProjectSupplierLegalDocumentForApprovalInteractor : AsyncRequestHandler<ProjectSupplierLegalDocumentForApprovalInputPort>
{
    #region Dependency Injection

    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectSupplierLegalDocumentForApprovalInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) =>
        (_repository, _unitOfWork, _mediator) = (repository, unitOfWork, mediator);

    #endregion

    #region Methods

    protected override async Task Handle(ProjectSupplierLegalDocumentForApprovalInputPort request, CancellationToken cancellationToken)
    {
        // Because the catch wraps every exception, callers see the generic update error even for
        // "not found" or validation failures, with the specific text passed along only as the
        // second argument.
        try
        {
            // The includes load exactly what later steps read: the supplier's status and name, the
            // payment lines, and the project.
            var projectSupplierLegalDocument = await _repository.SingleOrDefault<ProjectSupplierLegalDocument>(p => p.Id == request.SupplierLegalDocumentId,
                new IncludeSpecificationBase<ProjectSupplierLegalDocument> { Include = d => d.ProjectSupplier, ThenIncludes = { s => (s as ProjectSupplier).Project } },
                new IncludeSpecificationBase<ProjectSupplierLegalDocument> { Include = d => d.ProjectSupplier, ThenIncludes = { s => (s as ProjectSupplier).Supplier } },
                new IncludeSpecificationBase<ProjectSupplierLegalDocument>(d => d.SupplierPayments));
            if (projectSupplierLegalDocument is null) { throw new GeneralException("El registro no existe"); }

            // Users whose status is Deleted are treated as not found, so they cannot submit.
            var currentEmployee = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>(x => x.Employee));
            if (currentEmployee is null) { throw new GeneralException("El usuario autenticado no es válido"); }

            if (projectSupplierLegalDocument.ProjectSupplier.Supplier.Status != GeneralStatusEnum.Active) { throw new GeneralException($"El proveedor asignado {projectSupplierLegalDocument.ProjectSupplier.Supplier.Name} no está activo"); }
            // Canceled payments are excluded. For example, a subtotal of 1000 with payments of 600
            // and 400 plus a canceled 300 sums to 1000 and passes.
            if (projectSupplierLegalDocument.SubTotal != projectSupplierLegalDocument.SupplierPayments.Where(x => x.Status != PaymentStatusEnum.Canceled).Sum(p => p.SubTotal))
            {
                throw new GeneralException($"El documento/contrato del proveedor tiene discrepancias en la planificación de pagos");
            }

            // Any other status is silently left unchanged: nothing is saved, no event is published
            // and no error is raised.
            if (projectSupplierLegalDocument.Status is GenericFlowStatusEnum.Draft or GenericFlowStatusEnum.Rejected)
            {
                projectSupplierLegalDocument.Status = GenericFlowStatusEnum.Pending;

                // Saving before publishing ensures the event is raised only after the Pending
                // status has been stored.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ProjectSupplierLegalDocumentAfterForApprovalEvent(projectSupplierLegalDocument, currentEmployee.Employee.FullName), cancellationToken);
            }
            projectSupplierLegalDocument = null;
            currentEmployee = null;
        }
        catch (Exception ex) { throw new GeneralException("Error al actualizar el documento/contrato del proveedor", ex.Message); }
    }


    #endregion

}
