/*
 * Deletes a project–supplier link after two gates, then announces the deletion. The handler loads
 * the link with its project, checks that the project's status allows edits, and loads the
 * logged-in user with their profiles. It checks the user's roles against the project, saves the
 * removal through the unit of work, and publishes a ProjectSupplierDeletedEvent. Any failure along
 * the way reaches the caller as a single GeneralException.
 */
using MediatR;
using BELROREN.Domain.Interfaces;
using UseCases.ProjectSupplierUseCases.Requests;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using UseCases.ProjectSupplierUseCases.Notifications;
namespace UseCases.ProjectSupplierUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR dispatches ProjectSupplierDeleteInputPort requests here; the handler returns no
    /// value, so success is signalled only by not throwing.
    /// </summary>
    public class ProjectSupplierDeleteInteractor : AsyncRequestHandler<ProjectSupplierDeleteInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        /// <summary>
        /// The repository stages the deletion, the unit of work commits it, and the mediator
        /// publishes the follow-up event.
        /// </summary>
        public ProjectSupplierDeleteInteractor(ITelnelorRepository repository, 
            IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ProjectSupplierDeleteInputPort request, CancellationToken cancellationToken)
        {

            try
            {

                // The project is included twice so that both StaffList and TelnelorBusinessUnit
                // hang off it; the business unit is needed later for the Operational_Admin check.
                ProjectSupplier projectSupplier = await _repository.SingleOrDefault<ProjectSupplier>(p => p.Id == request.ProjectSupplierId
                                                            , new IncludeSpecificationBase<ProjectSupplier>[]
                                                           {
                                                                new IncludeSpecificationBase<ProjectSupplier>(x => x.Supplier),
                                                                new IncludeSpecificationBase<ProjectSupplier>() { Include = s => s.Project, ThenIncludes = { p => ((Project)p).StaffList } },
                                                                new IncludeSpecificationBase<ProjectSupplier>() { Include = s => s.Project, ThenIncludes = { p => ((Project)p).TelnelorBusinessUnit } }
                                                           });

               

                // Deletion is allowed only while the project is Draft, Approved,
                // ApprovedWithException or Rejected; any other status stops the request before the
                // user is loaded.
                if (projectSupplier.Project.EntityStatus != ProjectStatusEnum.Draft && 
                    projectSupplier.Project.EntityStatus != ProjectStatusEnum.Approved 
                     && projectSupplier.Project.EntityStatus != ProjectStatusEnum.ApprovedWithException
                     && projectSupplier.Project.EntityStatus != ProjectStatusEnum.Rejected)
                {
                    throw new GeneralException($"El proyecto se encuentra en status {projectSupplier.Project.EntityStatus.GetDescription()} y no se le puede actualizar información del cliente");
                }

                // Users whose status is Deleted are treated as not found and rejected below.
                User user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                                                              new IncludeSpecificationBase<User>[]
                                                            {
                                                                new IncludeSpecificationBase<User>() { Include = p => p.Employee,
                                                                ThenIncludes = {e=> ((Employee)e).Profile } },
                                                                new IncludeSpecificationBase<User>() { Include = p => p.Employee,
                                                                ThenIncludes = {e=> ((Employee)e).EmployeeExtension } },
                                                                new IncludeSpecificationBase<User>() { Include = p => p.Employee,
                                                                ThenIncludes = {e=> ((Employee)e).ExtraProfiles, p=> ((EmployeeExtraProfile)p).Profile } }
                                                            });

                if (user == null)
                {
                    throw new GeneralException($"El usuario autenticado no es válido");
                }

                bool esValido = false;
                // The primary profile comes first, then every extra profile, so the role checks
                // below see the user's full set of short names.
                List<string> roles = new List<string> { user.Employee.Profile.ShortName };
                roles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin is matched only on the primary profile, so an extra "Admin" profile does
                // not grant access here.
                if (user.Employee.Profile.ShortName == "Admin")
                {
                    esValido = true;
                }

                // A SubDirector or PMLeader role may come from the primary or an extra profile.
                // For example, a primary "Analyst" with an extra "PMLeader" profile passes if
                // Project.IsMember accepts the user's EmployeeId.
                if (roles.Any(r => r == "SubDirector" || r == "PMLeader") && projectSupplier.Project.IsMember(user.EmployeeId))
                {
                    esValido = true;
                }

                // This is an alternative to membership: a SubDirector or PMLeader passes when the
                // project's business unit equals the unit on the user's EmployeeExtension. For
                // example, unit 7 on both sides passes.
                if (roles.Any(r => r == "SubDirector" || r == "PMLeader") &&
                    projectSupplier.Project.TelnelorBusinessUnitId == user.Employee.EmployeeExtension.BusinessUnitId)
                {
                    esValido = true;
                }

                // Operational_Admin passes only when the user is the admin employee recorded on
                // the project's business unit.
                if (roles.Any(r => r == "Operational_Admin") && projectSupplier.Project.TelnelorBusinessUnit.EmployeeAdminId == user.EmployeeId)
                {
                    esValido = true;
                }

                if (!esValido)
                {
                    throw new GeneralException($"El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");
                }

                _repository.Delete(projectSupplier);

                // The commit comes before the publish, so handlers of the event run only after the
                // row is actually removed.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the deleted entity with its included navigations and the
                // acting user's full name.
                await _mediator.Publish(
                   new ProjectSupplierDeletedEvent(projectSupplier, user.Employee.FullName),
                   cancellationToken
    );
            }
            catch (Exception ex)
            {
                // Every exception is rewrapped here, including the GeneralExceptions thrown above.
                // Callers see this generic message, with the inner message passed as the second
                // argument.
                throw new GeneralException("Error al eliminar el registro", ex.Message);
            }
        }
    }
}
