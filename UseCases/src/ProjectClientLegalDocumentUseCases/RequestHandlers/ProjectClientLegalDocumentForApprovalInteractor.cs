/*
 * Validates a project client legal document and submits it for approval. It loads the document
 * with its project, client business (with that business's documents) and payments, then loads the
 * logged-in user. It checks the client business and the payment plan. Only after all checks pass
 * does it set a Draft or Rejected document to Pending, save it through the unit of work and
 * publish an approval event carrying the document and the user.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers
{
    public class ProjectClientLegalDocumentForApprovalInteractor : AsyncRequestHandler<ProjectClientLegalDocumentForApprovalInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;
        public ProjectClientLegalDocumentForApprovalInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Sends a project client legal document to approval
        /// </summary>
        protected override async Task Handle(ProjectClientLegalDocumentForApprovalInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The includes load the navigation data the checks below read: the client business
                // with its document list for the status and document checks, and the payments for
                // the subtotal comparison.
                var clientLegalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(p => p.Id == request.ClientLegalDocumentId,
                                                        new IncludeSpecificationBase<ProjectClientLegalDocument>[]
                                                             {
                                                                new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.Project),
                                                                new IncludeSpecificationBase<ProjectClientLegalDocument>
                                                                {
                                                                    Include = x => x.ClientBusiness,
                                                                    ThenIncludes = { x => (x as ClientBusiness).Documents }
                                                                },
                                                                new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.ClientPayments)
                                                             });

                if (clientLegalDocument == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Users marked Deleted are treated as missing.
                var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                        new IncludeSpecificationBase<User>[]
                                                             {
                                                                new IncludeSpecificationBase<User>(x => x.Employee)
                                                             });
                // The Employee include rides along on the user object, which is passed to the
                // published event.
                if (user == null)
                {
                    throw new GeneralException("El usuario registrado no existe");

                }

                // The id is checked before ClientBusiness is dereferenced below. Both null and 0
                // count as no business set.
                if (clientLegalDocument.ClientBusinessId == null || clientLegalDocument.ClientBusinessId == 0)
                {
                    throw new GeneralException("No se ha especificado la razón social del cliente");
                }


                // Pending and Inactive are accepted as well as Active.
                if (clientLegalDocument.ClientBusiness.EntityStatus != ClientStatusEnum.Active
                    && clientLegalDocument.ClientBusiness.EntityStatus != ClientStatusEnum.Pending
                    && clientLegalDocument.ClientBusiness.EntityStatus != ClientStatusEnum.Inactive)
                {
                    throw new GeneralException($"La razón social del cliente {clientLegalDocument.ClientBusiness.CommercialName} no está activa");
                }

                // A business whose document list is empty fails here, even if it passed the status
                // check above.
                if (!clientLegalDocument.ClientBusiness.Documents.Any())
                {
                    throw new GeneralException($"La razón social {clientLegalDocument.ClientBusiness.CommercialName} no tiene documentos registrados");
                }

                // Canceled payments are left out of the sum, and the comparison is exact equality.
                // For example, a SubTotal of 1000 with payments of 600 (active), 400 (pending) and
                // 300 (canceled) sums to 1000 and passes. If the canceled one were counted, the
                // sum would be 1300 and the document would be rejected.
                if (clientLegalDocument.SubTotal != clientLegalDocument.ClientPayments.Where(x => x.Status != PaymentStatusEnum.Canceled)
                                                                                      .Sum(p => p.SubTotal))
                {
                    throw new GeneralException($"El documento/contrato del cliente tiene discrepancias en la planificación de pagos");
                }

                // Only documents in Draft or Rejected move to Pending. Any other status
                // passes every check and returns without saving, publishing or raising an error.
                if (clientLegalDocument.Status == GenericFlowStatusEnum.Draft
                    || clientLegalDocument.Status == GenericFlowStatusEnum.Rejected)
                {
                    clientLegalDocument.Status = GenericFlowStatusEnum.Pending;

                    _repository.Update(clientLegalDocument);

                    // Saving comes before publishing, so the event is raised only once the Pending
                    // status is stored. If the save throws, nothing is published.
                    await _unitOfWork.SaveChangesAsync();

                    // The cancellation token is passed only to Publish; the queries and the save
                    // above do not receive it.
                    await _mediator.Publish(new ProjectClientLegalDocumentForApprovalEvent(clientLegalDocument, user), cancellationToken);
                }

                clientLegalDocument = null;
                user = null;
            }
            catch (Exception ex)
            {
                // Every exception lands here, including the GeneralExceptions thrown by the checks
                // above. Callers therefore always get the generic update-error message, with the
                // original message as the second argument. The original exception object and its
                // stack trace are not passed on.
                throw new GeneralException("Error al actualizar el documento/contrato", ex.Message);
            }
        }

    }
}
