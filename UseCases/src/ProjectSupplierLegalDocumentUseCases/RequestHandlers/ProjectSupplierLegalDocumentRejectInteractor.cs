using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectSupplierLegalDocumentUseCases.Notifications;
using UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.RequestHandlers
{
    /// <summary>
    /// Request handler for Reject an ProjectSupplierLegalDocument
    /// </summary>
    public class ProjectSupplierLegalDocumentRejectInteractor :
        AsyncRequestHandler<ProjectSupplierLegalDocumentRejectInputPort>
    {
        /// <summary>
        /// Repository
        /// </summary>
        private readonly ITelnelorRepository _repository;

        /// <summary>
        /// UnitOfWork
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// MediatR class uses to publish event
        /// </summary>
        private readonly IMediator _mediator;

        /// <summary>
        /// ProjectSupplierLegalDocumentRejectInteractor
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="unitOfWork"></param>
        /// <param name="mediator"></param>
        public ProjectSupplierLegalDocumentRejectInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Handle
        /// </summary>
        /// <param name="request"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        protected override async Task Handle(ProjectSupplierLegalDocumentRejectInputPort request,
            CancellationToken cancellationToken)
        {
            try
            {
                // Both include specifications start from ProjectSupplier, one adding Project and
                // one adding Supplier, so the event receives the document with both branches
                // loaded.
                var supplierLegalDocument = await _repository
                    .SingleOrDefault<ProjectSupplierLegalDocument>(psc => psc.Id == request.DocumentId, new IncludeSpecificationBase<ProjectSupplierLegalDocument>()
                    {
                        Include = d => d.ProjectSupplier,
                        ThenIncludes = { s => ((ProjectSupplier)s).Project },

                    }, new IncludeSpecificationBase<ProjectSupplierLegalDocument>()
                    {
                        Include = d => d.ProjectSupplier,
                        ThenIncludes = { s => ((ProjectSupplier)s).Supplier }
                    });

                if (supplierLegalDocument == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Users with status Deleted are excluded, so they count as not found. Employee is loaded
                // because its FullName goes into the rejection event.
                var user = await _repository
                    .SingleOrDefault<BELROREN.Domain.POCOEntities.User>(u => u.Id == request.LoggedUserId &&
                     u.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>((x) => x.Employee));

                if (user == null)
                {
                    throw new GeneralException("El usuario registrado no existe");
                }

                //Validate that there's at least one issue un the review that needs to be corrected
                var projectIssues = await _repository.Search<ProjectIssue>(
                        pi => pi.ProjectId == supplierLegalDocument.ProjectSupplier.ProjectId);

                // Rejection needs at least one unsolved issue on the document's project. An empty
                // issue list and a list where every issue is solved are both refused.
                if (!projectIssues.Any() || projectIssues.All(pi => pi.Solved))
                {
                    throw new GeneralException("No ha definido observaciones de la revisión por la que está realizando el rechazo");
                }

                // A document in any status other than Pending passes all the checks but is left
                // unchanged, with nothing saved and no event published; no error is raised.
                if (supplierLegalDocument.Status == BELROREN.Domain.Enums.GenericFlowStatusEnum.Pending)
                {
                    supplierLegalDocument.Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Rejected;
                    // The status change is saved before the event is published, so handlers see
                    // the persisted rejection. If publishing fails, the rejection stays saved.
                    await _unitOfWork.SaveChangesAsync();

                    //Send notification
                    await _mediator.Publish(
                         new ProjectSupplierLegalDocumentRejectedEvent(
                             supplierLegalDocument, user.Employee.FullName),
                             cancellationToken);

                }
            }
            catch (Exception ex)
            {
                // Every failure in the try block, including the three validation exceptions above,
                // is rewrapped here, so callers only ever see this message with the inner message
                // passed along.
                throw new GeneralException("Error al actualizar el documento/contrato del proveedor", ex.Message);
            }
        }
    }
}
