/*
 * Deletes one ProjectExpense and publishes ProjectExpenseDeletedEvent. The entry is loaded
 * together with its project, staff and business unit. The project must be in Hold, Approved,
 * ApprovedWithException or Draft, and the user must pass the same role rules as creation. Those
 * rules are Admin by main profile, SubDirector or PMLeader through membership or business unit,
 * and Operational_Admin as the unit's admin. Unlike creation, there is no rule here about real
 * payments in Draft or Hold.
 */
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectExpenseUseCases.Notifications;
using UseCases.ProjectExpenseUseCases.Requests;

namespace UseCases.ProjectExpenseUseCases.RequestHandlers;

/// <summary>
/// Removes a cost/expense entry, with the project status and access checks of the update.
/// </summary>
public class ProjectExpenseDeleteInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator) : AsyncRequestHandler<ProjectExpenseDeleteInputPort>
{
    private readonly ITelnelorRepository _repository = repository;
    private readonly IUnitOfWork _unitOfWork = unitOfWork;
    private readonly IMediator _mediator = mediator;

    protected override async Task Handle(ProjectExpenseDeleteInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The project, with StaffList and TelnelorBusinessUnit, is reached through the entry,
            // so no separate project query is made.
            var projectExpense = await _repository.SingleOrDefault<ProjectExpense>(x => x.Id == request.ProjectExpenseId,
                new IncludeSpecificationBase<ProjectExpense>() { Include = pe => pe.Project, ThenIncludes = { p => (p as Project).StaffList } },
                new IncludeSpecificationBase<ProjectExpense>() { Include = pe => pe.Project, ThenIncludes = { p => (p as Project).TelnelorBusinessUnit } });
            if (projectExpense == null)
                throw new GeneralException("El registro no existe");

            if (!new List<ProjectStatusEnum>() { ProjectStatusEnum.Hold, ProjectStatusEnum.Approved, ProjectStatusEnum.ApprovedWithException, ProjectStatusEnum.Draft }
                    .Contains(projectExpense.Project.EntityStatus))
            {
                throw new GeneralException($"El proyecto se encuentra en status {projectExpense.Project.EntityStatus.GetDescription()} y no se le puede actualizar información de costos/gastos");
            }

            // Every profile source is loaded because each access rule below reads one of them.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).EmployeeExtension } },
                new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });
            if (user == null)
                throw new GeneralException("El usuario autenticado no es válido");

            List<string> profiles = new List<string>() { user.Employee.Profile.ShortName };
            profiles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

            // Admin counts only from the main profile, and any one rule below is enough to grant
            // access.
            bool hasAccess = user.Employee.Profile.ShortName == "Admin";
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") && projectExpense.Project.IsMember(user.EmployeeId))
                hasAccess = true;
            if (profiles.Any(r => r == "SubDirector" || r == "PMLeader") && projectExpense.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension?.BusinessUnitId)
                hasAccess = true;
            if (profiles.Any(r => r == "Operational_Admin") && projectExpense.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                hasAccess = true;
            if (!hasAccess)
                throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

            // Delete only stages the removal; SaveChangesAsync carries it out.
            _repository.Delete(projectExpense);
            await _unitOfWork.SaveChangesAsync();

            // The in-memory entity is still usable after the save, and the event carries it
            // together with the user's full name.
            await _mediator.Publish(new ProjectExpenseDeletedEvent(user.Employee.FullName, projectExpense), cancellationToken);
        }
        catch (Exception ex)
        {
            // Every failure, the checks above included, is rethrown as a GeneralException with the
            // inner message as its second argument.
            throw new GeneralException("Error al eliminar el costo/gasto del proyecto", ex.Message);
        }
    }
}
