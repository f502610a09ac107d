/*
 * Rejects a client legal document of a project through MediatR: it loads the document and the
 * acting user, requires an open issue on the project, then moves a Pending document to Rejected,
 * saves, and publishes a rejection event. Any failure comes out as a single GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectClientLegalDocumentUseCases.Notifications;
using UseCases.ProjectClientLegalDocumentUseCases.Requests;

namespace UseCases.ProjectClientLegalDocumentUseCases.RequestHandlers;

public class ProjectClientLegalDocumentRejectInteractor(
    ITelnelorRepository repository,
    IUnitOfWork unitOfWork,
    IMediator mediator)
    : AsyncRequestHandler<ProjectClientLegalDocumentRejectInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(ProjectClientLegalDocumentRejectInputPort request, 
        CancellationToken cancellationToken)
    {
        try
        {
            // The Project is included with the document; a missing Id throws before anything else
            // is read.
            var clientLegalDocument = await _repository.SingleOrDefault<ProjectClientLegalDocument>(
                p => p.Id == request.DocumentId,
                new IncludeSpecificationBase<ProjectClientLegalDocument>(x => x.Project))
                              ?? throw new GeneralException("El registro no existe");
            // Users whose status is Deleted count as missing, and Employee is included because its
            // FullName goes into the published event.
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, 
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>(x => x.Employee))
                         ?? throw new GeneralException("El usuario registrado no existe");
                
            var issues = await _repository.Search<ProjectIssue>(
                pi => pi.ProjectId == clientLegalDocument.ProjectId);
            // A rejection needs at least one unsolved issue on the document's project: no issues
            // at all, or two issues both marked Solved, both refuse it.
            if (!issues.Any() || issues.All(pi => pi.Solved))
            {
                throw new GeneralException("No ha definido observaciones de la revisión por la que está " +
                                            "realizando el rechazo");
            }
                
            // A document not in Pending state is left untouched and no event is published, with no
            // error raised.
            if (clientLegalDocument.Status == GenericFlowStatusEnum.Pending)
            {
                clientLegalDocument.Status = GenericFlowStatusEnum.Rejected;
                _repository.Update(clientLegalDocument);

                // The event is published only after the save completes, so a failed save publishes
                // nothing.
                await _unitOfWork.SaveChangesAsync();
                await _mediator.Publish(new ProjectClientLegalDocumentRejectedEvent(clientLegalDocument,
                    loggedUser.Employee.FullName),
                    cancellationToken);
            }
        }
        catch (Exception e)
        {
            // Every exception, including the not-found and missing-issue ones above, is rethrown
            // with this generic message and the inner message passed as the second argument.
            throw new GeneralException("Error al actualizar el documento/contrato del cliente", e.Message);
        }
    }
}
