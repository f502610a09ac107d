/*
 * Rejects a project registration. The handler loads the project with its client, business unit and
 * legal documents. It checks that the project's status allows rejection and that the logged user's
 * roles fit that status. It then requires at least one unsolved issue, marks the project and its
 * loaded legal documents rejected, saves once through the unit of work and publishes a rejection
 * event. Any exception raised along the way is rethrown as a GeneralException that carries the
 * original message.
 */
using MediatR;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;
using UseCases.ProjectUseCases.Requests;
using UseCases.ProjectUseCases.Notifications;
using BELROREN.Domain.Exceptions;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectRejectInteractor : AsyncRequestHandler<ProjectRejectInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;
    public ProjectRejectInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }
    protected override async Task Handle(ProjectRejectInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The includes load the client legal documents and, through ThenIncludes, each
            // supplier's legal documents, which the status loops further down walk over.
            var project = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(p => p.Id == request.ProjectId, new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.ClientLegalDocuments), new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.Client), new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.TelnelorBusinessUnit), new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project> { Include = p => p.Suppliers, ThenIncludes = { s => (s as BELROREN.Domain.POCOEntities.Project.ProjectSupplier).LegalDocuments } });
            if (project == null) throw new GeneralException("El registro no existe");

            // Only these three statuses can be rejected, so a project that is already Rejected,
            // for example, fails here.
            if (project.EntityStatus != ProjectStatusEnum.PendingForApproval &&
                project.EntityStatus != ProjectStatusEnum.ApprovedByOp &&
                project.EntityStatus != ProjectStatusEnum.Exception)
            {
                throw new GeneralException("Operación inválida. El proyecto tiene un status que no permite la acción");
            }

            // An inactive user counts as not found. Both includes go through Employee, one for the
            // main Profile and one for each extra profile's Profile, because the role list is
            // built from both.
            var loggedUser = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(p => p.Id == request.LoggedUserId
                && p.Status != GeneralStatusEnum.Inactive,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).Profile } },
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User> { Include = p => p.Employee, ThenIncludes = { e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee).ExtraProfiles,
                p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile).Profile } });
            if (loggedUser == null) throw new GeneralException("El usuario no existe");

            // The role list holds the main profile's short name plus one entry per extra profile,
            // so a user with two extra profiles yields three names.
            var loggedUserRoles = new List<string> { loggedUser.Employee.Profile.ShortName };
            loggedUserRoles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            // This first gate admits any of the three admin roles; the status-specific checks
            // below narrow it. In Exception status this gate is the only role check.
            if (loggedUserRoles.All(r => r != "Admin" && r != "Operational_Admin" && r != "NORVATEC_Admin_Manager"))
            {
                throw new GeneralException("El usuario no tiene permiso para realizar la operación");
            }
            // A user whose only admin role is NORVATEC_Admin_Manager passes the gate above but is
            // refused here.
            if (project.EntityStatus == ProjectStatusEnum.PendingForApproval)
            {
                if (loggedUserRoles.All(r => r != "Admin" && r != "Operational_Admin"))
                {
                    throw new GeneralException("El usuario no tiene permiso para realizar la operación");
                }
            }
            // In ApprovedByOp status, Operational_Admin alone is not enough.
            if (project.EntityStatus == ProjectStatusEnum.ApprovedByOp)
            {
                if (loggedUserRoles.All(r => r != "Admin" && r != "NORVATEC_Admin_Manager"))
                {
                    throw new GeneralException("El usuario no tiene permiso para realizar la operación");
                }
            }

            var issues = await _repository.Search<BELROREN.Domain.POCOEntities.Project.ProjectIssue>(pi => pi.ProjectId == request.ProjectId);
            // All returns true on an empty list, so a project with no issues, or only solved ones,
            // is refused. At least one unsolved issue must exist.
            if (issues.All(p => p.Solved))
            {
                throw new GeneralException("Debe especificar las observaciones antes de rechazar el alta de proyecto");
            }

            // The project and document status changes are written only by the single save call
            // below.
            project.EntityStatus = ProjectStatusEnum.Rejected;
            foreach (var a in project.ClientLegalDocuments)
            {
                a.Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Rejected;
            }
            foreach (var a in project.Suppliers)
            {
                foreach (var b in a.LegalDocuments)
                {
                    b.Status = BELROREN.Domain.Enums.GenericFlowStatusEnum.Rejected;
                }
            }
            // The event is published only after this save completes. If the save throws, nothing
            // is published.
            await _unitOfWork.SaveChangesAsync();

            // A null FullName is passed to the event as an empty string.
            await _mediator.Publish(new ProjectRejectEvent(project, loggedUser.Employee.FullName ?? ""), cancellationToken);
        }
        catch (Exception ex) { throw new GeneralException("Error al rechazar le proyecto", ex.Message); }
    }

}
