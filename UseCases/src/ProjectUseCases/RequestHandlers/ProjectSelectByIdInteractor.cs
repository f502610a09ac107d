/*
 * Loads one project for the authenticated user, checks that the user may see it, and passes it to
 * the request's output port. First the user is read with the employee's main profile, extension
 * and extra profiles. Those profiles decide which staff rows are loaded with the project and
 * whether access is granted. For an allowed user the project's creation log event supplies a
 * creation date. Any exception along the way, including the handler's own access and validation
 * errors, is rethrown as a GeneralException that carries the caught message.
 */
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

public class ProjectSelectByIdInteractor : AsyncRequestHandler<ProjectSelectByIdInputPort>
{
    /// <summary>
    /// Read-only repository used for the three lookups in order: user, project, creation log event.
    /// </summary>
    private readonly ITelnelorReadRepository _repository;

    public ProjectSelectByIdInteractor(ITelnelorReadRepository repository)
    {
        _repository = repository;
    }

    protected override async Task Handle(ProjectSelectByIdInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // The user must match the request's id and not be marked Deleted. Each of the three
            // include specifications starts at Employee and loads one branch: the main Profile,
            // the EmployeeExtension, or each ExtraProfile with its Profile.
            var loggedUser = await _repository.SingleOrDefault<User>(
                p => p.Id == request.LoggedUserId && p.Status != BELROREN.Domain.Enums.GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>[]
                {
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee)!.Profile!
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee)!.EmployeeExtension!
                        }
                    },
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes =
                        {
                            e => (e as Employee)!.ExtraProfiles,
                            p => (p as EmployeeExtraProfile)!.Profile!
                        }
                    }
                }
            );

            // This exception, like the others thrown here, is caught by the handler's own catch
            // block and wrapped again.
            if (loggedUser == null) throw new GeneralException("El usuario autenticado no es válido");

            // Despite the name, the list starts with the main profile's short name and then adds
            // one entry per extra profile. For example, main "Consulting" with one extra
            // "Contractual" gives two entries.
            var loggedUserExtraProfiles = new List<string>();
            loggedUserExtraProfiles.Add(loggedUser.Employee!.Profile!.ShortName!);
            loggedUserExtraProfiles.AddRange(loggedUser.Employee!.ExtraProfiles.Select(e => e.Profile!.ShortName!));

            var includes = new List<IncludeSpecificationBase<Project>>
            {
                new IncludeSpecificationBase<Project>(p => p.Client!),
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit!),
                new IncludeSpecificationBase<Project>(p => p.ProjectType!),
                new IncludeSpecificationBase<Project>(p => p.Assignment!),
                new IncludeSpecificationBase<Project>(p => p.Location.Country!),
                new IncludeSpecificationBase<Project>(p => p.Region!),
                new IncludeSpecificationBase<Project>(p => p.CurrencyType!),
                new IncludeSpecificationBase<Project>
                {
                    Include = p => p.Suppliers,
                    ThenIncludes =
                    {
                        p => (p as ProjectSupplier)!.LegalDocuments
                    }
                },
                new IncludeSpecificationBase<Project>(p => p.ProjectDelivery!),
                new IncludeSpecificationBase<Project>(p => p.RealEstateType!),
                new IncludeSpecificationBase<Project>(p => p.PrincipalOrAdvisoryAgency!),
                new IncludeSpecificationBase<Project>(p => p.ProjectOperationalData!)
            };

            // Only the main profile's short name decides how staff are loaded; extra profiles play
            // no part in this choice.
            if (loggedUser!.Employee!.Profile!.ShortName! != "Consulting")
            {
                includes.Add(new IncludeSpecificationBase<Project>
                {
                    Include = p => p.StaffList,
                    ThenIncludes =
                    {
                        pe => (pe as ProjectStaff)!.Employee!,
                        e => (e as Employee)!.EmployeeExtension!
                    }
                });
            }
            else
            {
                // With a Consulting main profile, only staff whose employee extension has
                // TelnelorUnitId of 3 or lower are loaded, so the staff check below sees only
                // those entries.
                includes.Add(new IncludeSpecificationBase<Project>
                {
                    Include = p => p.StaffList.Where(x => x.Employee!.EmployeeExtension!.TelnelorUnitId <= 3),
                    ThenIncludes =
                    {
                        pe => (pe as ProjectStaff)!.Employee!,
                        e => (e as Employee)!.EmployeeExtension!
                    }
                });
            }

            // The project is matched on id alone, with no status filter, and carries every include
            // gathered above.
            var project = await _repository.SingleOrDefault<Project>(
                p => p.Id == request.ProjectId,
                includes.ToArray()
            );

            if (project == null) throw new GeneralException("El identificador del proyecto es inválido");

            // Access is granted if any one of three holds: a listed profile name appears among the
            // user's profiles; the project's business unit equals the user's; or the user is on
            // the loaded staff list and either the project starts after today, or the assignment
            // began by today and its ToDate has not passed or the project's estimated end is
            // already past. For example, with FromDate last month, ToDate yesterday and
            // EstimatedEndDate next month, the staff rule denies access.
            if (loggedUserExtraProfiles.Any(r => r is ("Admin" or "Operational_Admin" or "NORVATEC_Admin_Manager" or "Contractual" or "Acc_Rec_Payable" or "NORVATEC_Financial_Controller" or "Consulting")) || project!.TelnelorBusinessUnitId == loggedUser!.Employee!.EmployeeExtension!.BusinessUnitId || project!.StaffList.Any(p => p.EmployeeId == loggedUser!.EmployeeId && (project!.StartDate.Date > DateTime.Today || (p.FromDate.Date <= DateTime.Today.Date && (p.ToDate.Date >= DateTime.Today || project!.EstimatedEndDate.Date < DateTime.Today)))))
            {
                // Looks up the Created log event for this project, with no related data loaded.
                var lastCreatedProject = await _repository.SingleOrDefault<LogEvent>(
                    p => p.EntityType == BELROREN.Domain.Enums.EntityTypeEnum.Project && p.EntityId == project.Id && p.EventType == BELROREN.Domain.Enums.EventTypeEnum.Created,
                    Array.Empty<IncludeSpecificationBase<LogEvent>>()
                );

                // The result goes to the output port as a two-key dictionary, and the handler
                // itself returns nothing. When no Created event is found, createdDate falls back
                // to today.
                request.OutputPort!.Handle(new Dictionary<string, object?>
                {
                    { "project", project },
                    { "createdDate", lastCreatedProject?.CreatedDate ?? DateTime.Today }
                });
            }
            else throw new GeneralException("No tiene permisos para visualizar la información del proyecto");
        }
        catch (Exception e)
        {
            // Only the caught message is passed on, so the caller sees the specific reason, such
            // as a missing user or denied access, under this general heading.
            throw new GeneralException("Error al seleccionarl el proyecto", e.Message);
        }
    }
}
