/*
 * Handles a MediatR request to delete a project. It loads the project and refuses unless it exists
 * and is still in Draft, PendingForApproval or Rejected status. It then loads the active
 * requesting user with their employee profiles and decides from their roles whether they may
 * delete it. Only then does it delete the project, save through the unit of work and publish a
 * deletion event.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectDeleteInteractor(ITelnelorRepository repository,
    IUnitOfWork unitOfWork,
    IMediator mediator) : AsyncRequestHandler<ProjectDeleteInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;
    protected override async Task Handle(ProjectDeleteInputPort request,
        CancellationToken cancellationToken)
    {
        try
        {
            // Staff are included so IsMember can be checked below, and the business unit so its
            // admin can be compared later.
            var project = await _repository.SingleOrDefault(p => p.Id == request.ProjectId,
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(p => p.StaffList),
                new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.Project.Project>(x => x.TelnelorBusinessUnit));

            if (project is null)
            {
                throw new GeneralException(Resources.Messages.Errors.ErrorEntityNotExist);
            }

            // The status check runs before any user check, so an approved project is refused even
            // for an Admin.
            if (project.EntityStatus is not (BELROREN.Domain.Enums.ProjectStatusEnum.Draft
                or BELROREN.Domain.Enums.ProjectStatusEnum.PendingForApproval
                or BELROREN.Domain.Enums.ProjectStatusEnum.Rejected))
            {
                throw new GeneralException(Resources.Messages.Errors.ErrorStatusNotAllowed);
            }

            // A user whose Status is Inactive counts as not found; the includes load the
            // employee's main profile, extension and each extra profile with its own profile.
            var loggedUser = await _repository.SingleOrDefault(p => p.Id == request.LoggedUserId
                && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Inactive,
            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.Profile
                },
            },
            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.EmployeeExtension
                },
            },
            new IncludeSpecificationBase<BELROREN.Domain.POCOEntities.User>
            {
                Include = p => p.Employee,
                ThenIncludes =
                {
                    e => (e as BELROREN.Domain.POCOEntities.HumanResources.Employee)!.ExtraProfiles,
                    p => (p as BELROREN.Domain.POCOEntities.HumanResources.EmployeeExtraProfile)!.Profile
                },
            });

            if (loggedUser is null)
            {
                throw new GeneralException(
                    Resources.Messages.Errors.ErrorAuthenticatedUserIsInvalid);
            }

            // Collects the main and extra profile short names; a main "Analyst" with an extra
            // "PMLeader" gives ["Analyst", "PMLeader"], which passes the role tests below.
            List<string> roles = [loggedUser.Employee.Profile.ShortName];
            roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
            // Admin is granted only from the main profile, not from extra profiles.
            var allowDelete = loggedUser.Employee.Profile.ShortName == "Admin";

            //IPMLeadMember
            if (roles.Any(r => r is "SubDirector" or "PMLeader") && project.IsMember(loggedUser.EmployeeId))
            {
                allowDelete = true;
            }

            //IPMLeadBusinessUnit
            if (roles.Any(r => r is "SubDirector" or "PMLeader")
                && project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension!.BusinessUnitId)
            {
                allowDelete = true;
            }

            // An Operational_Admin may delete only when they are the recorded admin employee of
            // the project's business unit.
            if (roles.Any(r => r is "Operational_Admin")
                && project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
            {
                allowDelete = true;
            }

            if (!allowDelete)
            {
                throw new GeneralException(Resources.Messages.Errors.ErrorUserIsNotMember);
            }

            // The delete is only staged here; SaveChangesAsync persists it, and the event is
            // published after the save returns.
            _repository.Delete(project);
            _ = await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new ProjectDeleteEvent(project, loggedUser.Employee.FullName),
                cancellationToken);
        }
        catch (Exception ex)
        {
            // Every exception from the try block, including the GeneralExceptions thrown above, is
            // rethrown as a delete error carrying the original message.
            throw new GeneralException(Resources.Messages.Errors.ErrorEntityDelete, ex.Message);
        }
    }
}
