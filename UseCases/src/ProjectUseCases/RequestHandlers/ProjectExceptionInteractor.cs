/*
 * Marks a project that is pending approval with the Exception status, in response to a MediatR
 * request. It loads the project with its business unit and client, then loads the requesting user
 * with their main and extra profiles. It checks that the user has an admin profile and that the
 * project still has at least one unsolved issue. It then sets the new status, saves through the
 * unit of work and publishes a ProjectExceptionEvent.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.Specifications;
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectExceptionInteractor : AsyncRequestHandler<ProjectExceptionInputPort> {
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ProjectExceptionInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected async override Task Handle(ProjectExceptionInputPort request, CancellationToken cancellationToken) {
        try {
            var projectSearch = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Project.Project>(p => p.Id == request.ProjectId, 
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>[] {
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.TelnelorBusinessUnit),
                    new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.Client)
                });

            if (projectSearch == null) {
                throw new GeneralException("El registro no existe");
            }
            // Only PendingForApproval projects can move on, so a project already in Exception is
            // rejected here too.
            if (projectSearch.EntityStatus != ProjectStatusEnum.PendingForApproval) {
                throw new GeneralException("Operación inválida. El proyecto tiene un status que no permite la acción");
            }

            // Two include chains are built: User→Employee→Profile and
            // User→Employee→ExtraProfiles→Profile, so the permission check can read every profile
            // short name from this one query.
            var profileInclude = new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>() { Include = p => p.Employee };
            profileInclude.ThenIncludes.Add(e => (e as Employee).Profile);
            var extraProfilesInclude = new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>() { Include = p => p.Employee };
            extraProfilesInclude.ThenIncludes.Add(e => (e as Employee).ExtraProfiles);
            extraProfilesInclude.ThenIncludes.Add(p => (p as EmployeeExtraProfile).Profile);

            // Users whose status is Deleted are treated as not found.
            var userSearch = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.User>(
                p => p.Id == request.LoggedUserId && (p.Status != GeneralStatusEnum.Deleted),
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>[] {
                    profileInclude,
                    extraProfilesInclude
                });
            if (userSearch == null) {
                throw new GeneralException("El usuario no existe");
            }
            // A user passes on a main profile of Admin or Operational_Admin. Otherwise one of
            // their extra profiles must be Operational_Admin; an extra Admin profile is not
            // enough.
            if (userSearch.Employee.Profile.ShortName != "Admin" && userSearch.Employee.Profile.ShortName != "Operational_Admin") {
                if (userSearch.Employee.ExtraProfiles.All(p => p.Profile.ShortName != "Operational_Admin")) {
                    throw new GeneralException("El usuario no tiene permiso para realizar la operación");
                }
            }

            var entityListForValidation = await _repository.Search<BELROREN.Domain.POCOEntities.Project.ProjectIssue>(
                pi => pi.ProjectId == request.ProjectId
            );

            // All returns true on an empty list, so a project with no issues fails just like one
            // whose issues are all solved. With two issues, one of them unsolved, the check
            // passes.
            if (entityListForValidation.All(p => p.Solved)) {
                throw new GeneralException("Debe especificar las observaciones de la revisión antes de pasar como excepción el alta de proyecto");
            }

            projectSearch.EntityStatus = ProjectStatusEnum.Exception;
            
            // The event is published only after this save completes, so a failed save skips the
            // notification and goes to the catch.
            await _unitOfWork.SaveChangesAsync();

            // A null FullName is sent as an empty string.
            await _mediator.Publish(
                new ProjectExceptionEvent(projectSearch, userSearch.Employee.FullName ?? ""), 
                cancellationToken
            );

        } catch (System.Exception ex) {
            // Every failure is wrapped, including the GeneralExceptions thrown above. Callers see
            // this generic message, with the specific reason carried as the second argument.
            throw new GeneralException("Error al registrar la excepción del proyecto", ex.Message);
        }
    }
}
