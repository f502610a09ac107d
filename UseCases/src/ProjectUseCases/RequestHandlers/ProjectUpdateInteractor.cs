/*
 * Updates an existing project from a request, after loading the project with its client, business
 * unit, legal documents, staff, suppliers, operational data and expenses. It first checks that the
 * authenticated user may edit the project and that the project's status allows editing. It then
 * rebuilds the staff list from the request's four role lists (Director, SubDirector, PmLeader,
 * PmSupport), checking each entry's dates, employee record and relocation. Catalog references,
 * contacts, location and operational data are copied over next. Nothing is saved until a single
 * unit-of-work call near the end, and a ProjectUpdateEvent is published through the mediator only
 * after that call. Any exception is rethrown as a GeneralException.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using BELROREN.Domain.POCOEntities.Client;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq;
using System.Text.Json;
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;
using UseCasesDTOs.Project;
using Address = BELROREN.Domain.POCOEntities._OwnedEntities.Address;
using FullContactInfo = BELROREN.Domain.POCOEntities._OwnedEntities.FullContactInfo;

namespace UseCases.ProjectUseCases.RequestHandlers
{
    /// <summary>
    /// MediatR handler that returns nothing. Its only state is the three injected collaborators,
    /// which Handle uses in a fixed order: reads through the repository, one save through the unit
    /// of work, then one publish through the mediator.
    /// </summary>
    public class ProjectUpdateInteractor : AsyncRequestHandler<ProjectUpdateInputPort>
    {
        /// <summary>
        /// Every read goes through here: the project graph, the user, each staff employee, the
        /// name-clash lookup and each catalog lookup. Returned entities are modified in place
        /// before SaveChangesAsync is called on _unitOfWork.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        /// <summary>
        /// SaveChangesAsync is called on it exactly once, after every validation in Handle has
        /// passed.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;
        /// <summary>
        /// Publishes the ProjectUpdateEvent after the save, using the request's cancellation token.
        /// </summary>
        private readonly IMediator _mediator;

        /// <summary>
        /// Dependencies are stored as given, with no null checks here.
        /// </summary>
        public ProjectUpdateInteractor(
            ITelnelorRepository repository,
            IUnitOfWork unitOfWork,
            IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        /// <summary>
        /// Steps run in this order: load the project, authorize the user, check the status, check
        /// the name, change the client, apply the staff-removal rules, rebuild the staff per role,
        /// update catalog references, check the owner fields by creation date, change the
        /// procurement type, copy contacts and operational data, save, publish. Each check throws a
        /// GeneralException, so the first failure ends the update before anything is saved.
        /// </summary>
        protected override async Task Handle(ProjectUpdateInputPort request, CancellationToken cancellationToken)
        {
            // The whole body runs inside this try, so every failure, including each validation
            // message below, reaches the catch at the end and is wrapped again there.
            try
            {
                ////  OBTENER EL PROYECTO  ////

                Project? project = await _repository.SingleOrDefault<Project>(
                    specification: p => p.Id == request.ProjectData.Id,
                    new IncludeSpecificationBase<Project>(x => x.Client),
                    new IncludeSpecificationBase<Project>(x => x.TelnelorBusinessUnit),
                    new IncludeSpecificationBase<Project>(p => p.ClientLegalDocuments),
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.StaffList,
                        ThenIncludes = { pe => (pe as ProjectStaff).Employee, e => (e as Employee).EmployeeExtension, x => (x as EmployeeExtension).BusinessUnit }
                    },
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.Suppliers,
                        ThenIncludes = { p => (p as ProjectSupplier).LegalDocuments }
                    },
                    new IncludeSpecificationBase<Project>(p => p.ProjectOperationalData),
                    new IncludeSpecificationBase<Project>
                    {
                        Include = p => p.Expenses,
                        ThenIncludes = { p => (p as ProjectExpense).Expense, p => (p as Expense).GlobalExpense }
                    }
                );

                // The includes above load what later steps read or replace. Staff employees come
                // with their extension and business unit. Suppliers come with their legal
                // documents for the procurement-type change. Expenses come down to GlobalExpense
                // for the PSPM filter.
                if (project == null)
                    throw new GeneralException("El registro no existe");    

                ////  OBTENER EL USUARIO AUTENTICADO  ////

                User loggedUser = await _repository.SingleOrDefault<User>(
                       specification: p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                       new IncludeSpecificationBase<User>
                       {
                           Include = p => p.Employee,
                           ThenIncludes = { e => (e as Employee).Profile }
                       },
                       new IncludeSpecificationBase<User>
                       {
                           Include = p => p.Employee,
                           ThenIncludes = { e => (e as Employee).EmployeeExtension }
                       },
                       new IncludeSpecificationBase<User>
                       {
                           Include = p => p.Employee,
                           ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile }
                       }
                    )
                    ?? throw new GeneralException("El usuario autenticado no es válido");

                // The list holds the primary profile's ShortName plus one entry per extra profile,
                // so a role held only as an extra profile still counts below. Example: primary
                // "Viewer" with extra "PMLeader" gives ["Viewer", "PMLeader"], which passes the
                // SubDirector/PMLeader tests.
                List<string> profileNames = new()
                {
                    loggedUser.Employee.Profile.ShortName
                };

                // Every extra profile's Profile must be loaded for this to work, which is why the
                // user query includes ExtraProfiles with Profile.
                profileNames.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Admin is tested on the primary profile only. An Admin held only as an extra
                // profile does not grant access here, although the staff-removal rule later checks
                // every profile name for Admin.
                bool any = loggedUser.Employee.Profile.ShortName == "Admin";

                // IsMember is called before StaffList is replaced with the request's staff, so it
                // sees the project as loaded, not the edited version.
                if (profileNames.Any(r => r == "SubDirector" || r == "PMLeader") && project.IsMember(loggedUser.EmployeeId))
                    any = true;

                // A SubDirector or PMLeader also gets access without membership when the project's
                // business unit id equals the business unit id on their own employee extension.
                // The grants are independent, and any one of them sets any to true.
                if (profileNames.Any(r => r == "SubDirector" || r == "PMLeader") && project.TelnelorBusinessUnitId == loggedUser.Employee.EmployeeExtension.BusinessUnitId)
                    any = true;

                // Operational_Admin grants access only to the employee set as admin of the
                // project's business unit. This is why TelnelorBusinessUnit is loaded with the
                // project.
                if (profileNames.Any(r => r == "Operational_Admin") 
                    && project.TelnelorBusinessUnit.EmployeeAdminId == loggedUser.EmployeeId)
                    any = true;

                // Example: a user whose only profile is PMLeader, for whom IsMember returns false
                // and who sits in another business unit, leaves any false and is rejected here.
                if (!any)
                    throw new GeneralException("El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto");

                ////  Vlalidar que el estatus del proyecto permita que se pueda modificar  ////

                if (loggedUser.Employee.Profile.ShortName != "Admin" && project.EntityStatus != ProjectStatusEnum.Draft &&
                    project.EntityStatus != ProjectStatusEnum.Approved && project.EntityStatus != ProjectStatusEnum.Rejected &&
                    project.EntityStatus != ProjectStatusEnum.Closed)
                {
                    // The check uses the primary profile only. A primary Admin may edit a project
                    // in any status, while every other user may edit only Draft, Approved,
                    // Rejected and Closed projects.
                    throw new GeneralException("El proyecto tiene un status que no puede ser modificado");
                }

                ////  Validar que no exista otro proyecto con el mismo nombre  ////

                if (!string.Equals(project.ProjectName.Trim(), request.ProjectData.ProjectName.Trim(), StringComparison.CurrentCultureIgnoreCase))
                {
                    // This runs only when the trimmed new name differs from the stored one under a
                    // culture-aware, case-insensitive comparison. Example: renaming "Alpha" to "
                    // ALPHA " skips the block and leaves "Alpha" stored. Renaming it to "Beta"
                    // searches for any project whose uppercased name equals "BETA" and fails if
                    // one is found.
                    if (await _repository.SingleOrDefault<Project>(p => p.ProjectName.ToUpper() == request.ProjectData.ProjectName.Trim().ToUpper()) != null)
                        throw new GeneralException("Existe un proyecto con el nombre especificado");

                    // The name is stored trimmed.
                    project.ProjectName = request.ProjectData.ProjectName.Trim();
                }

                // A client change is applied only while the project is Draft or Rejected. In any
                // other status, a different ClientId in the request is ignored without an error.
                if (project.ClientId != request.ProjectData.ClientId && (project.EntityStatus == ProjectStatusEnum.Draft || project.EntityStatus == ProjectStatusEnum.Rejected))
                {
                    ////  Si el cliente es diferente, actualizar y validar que el cliente exista ////

                    project.Client = await _repository.SingleOrDefault<Client>(
                        specification: t => t.Id == request.ProjectData.ClientId && t.Status != GeneralStatusEnum.Deleted)
                        ?? throw new GeneralException("El identificador del cliente no es válido");

                    ////  Si el cliente es diferente la carga de asociar los documentos legales a algún cliente pierde relevancia  ////

                    foreach (ProjectClientLegalDocument clientLegalDocument in project.ClientLegalDocuments)
                    {
                        // The new client is set through the Client navigation, not through
                        // ClientId. Every client legal document already on the project has its
                        // ClientBusinessId cleared, but the documents stay attached to the
                        // project.
                        clientLegalDocument.ClientBusinessId = null;
                    }
                }

                // Outside Draft and Rejected, stored staff may be dropped only by a user who holds
                // Admin or Operational_Admin as any of their profiles. A stored member counts as
                // removed when their EmployeeId is missing from the request list for the same
                // role. Example: stored Directors 10 and 11 with a request Director list of [10]
                // removes 11, so a PMLeader-only user gets the error. Sending [10, 11] with new
                // dates for 11 passes.
                if (project.EntityStatus != ProjectStatusEnum.Draft && project.EntityStatus != ProjectStatusEnum.Rejected)
                {
                    ////  Solo el administrativo puede eliminar colaboradores del staff ////

                    bool atLeastOneDirectorRemoved = project.StaffList.Any(x => x.Position == ProjectPositionEnum.Director &&
                        request.ProjectData.Director.All(d => d.EmployeeId != x.EmployeeId));

                    // True when no profile name is Admin or Operational_Admin, meaning the user
                    // may not remove staff. Each role's removal flag below is combined with it.
                    bool operationalAdmin = profileNames.All(x => x != "Admin" && x != "Operational_Admin");

                    if (operationalAdmin && atLeastOneDirectorRemoved)
                        throw new GeneralException("Solo el administrativo puede eliminar colaboradores del proyecto. Sin embargo puede cambiar la fecha fin del colaborador en el proyecto");

                    // Same rule as for Directors. Moving an employee from SubDirector to another
                    // role still counts as removing them from SubDirector.
                    bool atLeastOneSubDirectorRemoved = project.StaffList.Any(x => x.Position == ProjectPositionEnum.SubDirector &&
                        request.ProjectData.SubDirector.All(d => d.EmployeeId != x.EmployeeId));

                    if (operationalAdmin && atLeastOneSubDirectorRemoved)
                        throw new GeneralException("Solo el administrativo puede eliminar colaboradores del proyecto. Sin embargo puede cambiar la fecha fin del colaborador en el proyecto");

                    // Same rule, applied to stored PmLeader entries.
                    bool atLeastOnePmLeaderRemoved = project.StaffList.Any(x => x.Position == ProjectPositionEnum.PmLeader &&
                        request.ProjectData.PmLeader.All(d => d.EmployeeId != x.EmployeeId));

                    if (operationalAdmin && atLeastOnePmLeaderRemoved)
                        throw new GeneralException("Solo el administrativo puede eliminar colaboradores del proyecto. Sin embargo puede cambiar la fecha fin del colaborador en el proyecto");

                    // PmSupport removals fall under the same rule, even though the rebuild below
                    // lets the PmSupport list be empty.
                    bool atLeastOnePmSupportRemoved = project.StaffList.Any(x => x.Position == ProjectPositionEnum.PmSupport &&
                        request.ProjectData.PmSupport.All(d => d.EmployeeId != x.EmployeeId));

                    if (operationalAdmin && atLeastOnePmSupportRemoved)
                        throw new GeneralException("Solo el administrativo puede eliminar colaboradores del proyecto. Sin embargo puede cambiar la fecha fin del colaborador en el proyecto");
                }

                // The stored staff are discarded, and the list is rebuilt only from the request's
                // role lists, appended in role order. The membership and removal checks above read
                // the stored list, so they must stay before this line.
                project.StaffList = new List<ProjectStaff>();

                ////  Fechas válidas de todos los directores  ////

                bool directorAny = request.ProjectData.Director.Any(x =>
                    (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                    (request.ProjectData.StartDate.Date <= DateTime.Today &&
                    x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today)));

                // At least one Director must cover the present. If the project starts in the
                // future, some Director must start exactly on StartDate. Otherwise, some Director
                // must have started by today and either still run through today or the project's
                // estimated end must already be past. Example: a start a week ahead needs a
                // Director whose FromDate is that day. An empty list also fails here, which keeps
                // the Max call below from throwing on an empty sequence.
                if (!directorAny)
                {
                    throw new GeneralException("Debe especificar un Director en el periodo actual");
                }

                // The latest Director ToDate must reach EstimatedEndDate. The range check that
                // follows rejects any ToDate after EstimatedEndDate, so together the two checks
                // require at least one Director to end exactly on EstimatedEndDate.
                if (request.ProjectData.Director.Max(x => x.ToDate).Date < request.ProjectData.EstimatedEndDate.Date)
                {
                    throw new GeneralException("Debe actualizar el periodo del Director");
                }

                ProjectEmployeeEditableData? outOfRangeDirector = request.ProjectData.Director.FirstOrDefault(x => 
                    x.FromDate.Date < request.ProjectData.StartDate.Date || x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);

                // The first Director who starts before StartDate or ends after EstimatedEndDate
                // stops the update.
                if (outOfRangeDirector != null)
                {
                    // The employee is fetched by id only to put the full name in the message.
                    Employee director2 = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangeDirector.EmployeeId);
                    throw new GeneralException($"El director {director2.FullName} está fuera del rango de fechas del proyecto");
                }

                // Each Director entry is checked and turned into a ProjectStaff. A throw inside
                // this loop leaves the project unsaved, because nothing has been saved yet.
                foreach (var employee in request.ProjectData.Director)
                {
                    // Work modality 3 requires a relocation. When this Director entry has none, it
                    // is borrowed from the same employee's entry in SubDirector, then PmLeader,
                    // then PmSupport. The first entry that also has modality 3 and a non-blank
                    // relocation is used, and the value is written into the request item itself.
                    if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                    {
                        ProjectEmployeeEditableData? exists = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                        if (exists != null)
                        {
                            // The request item is changed here, so the later per-role loops see
                            // this value as well.
                            employee.Relocation = exists.Relocation;
                        }
                        else
                        {
                            ProjectEmployeeEditableData? exists2 = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                            if (exists2 != null)
                            {
                                employee.Relocation = exists2.Relocation;
                            }
                            else
                            {
                                ProjectEmployeeEditableData? exists3 = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                                if (exists3 != null)
                                {
                                    employee.Relocation = exists3.Relocation;
                                }
                                else
                                {
                                    // Reached only when none of the employee's other role entries
                                    // supplies a relocation.
                                    throw new GeneralException("Debe especificar la reubicación del Director");
                                }
                            }
                        }
                    }

                    // Employees with status Deleted are rejected. The extension and its business unit
                    // are loaded because both are required below.
                    Employee? e = await _repository.SingleOrDefault<Employee>(x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                        new IncludeSpecificationBase<Employee>
                        {
                            Include = x => x.EmployeeExtension,
                            ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                        });  

                    // The checks run in this order, so the first missing piece decides the
                    // message. Only this first message lacks the employee's name, because no
                    // record was found.
                    if (e == null)
                        throw new GeneralException("Existen Directores que no son válidos");

                    if (e.EmployeeExtension == null)
                        throw new GeneralException($"El Director {e.FullName} no es válido");

                    if (e.EmployeeExtension.BusinessUnit == null)
                        throw new GeneralException($"El Director {e.FullName} no tiene una unidad de negocio asignada");

                    // Years before 1990 are rejected for both dates. DateTime's default value has
                    // year 1, so a date left unset in the request fails here.
                    if (employee.FromDate.Year < 1990)
                        throw new GeneralException($"La fecha inicio del Director {e.FullName} es inválida");

                    if (employee.ToDate.Year < 1990)
                        throw new GeneralException($"La fecha fin del Director {e.FullName} es inválida");

                    // A FromDate after EstimatedEndDate is rejected as well as a late ToDate.
                    if (employee.FromDate.Date > request.ProjectData.EstimatedEndDate.Date || employee.ToDate.Date > request.ProjectData.EstimatedEndDate.Date)
                        throw new GeneralException($"La fecha inicio o fin del Director {e.FullName} supera la fecha fin del proyecto");

                    // For modality 3, the relocation (possibly borrowed) is copied onto the
                    // employee's own extension. This changes the employee record, not just this
                    // project, and it is saved together with the rest.
                    if (employee.ProjectWorkModalityId == 3)
                        e.EmployeeExtension.Relocation = employee.Relocation;

                    // Dates are stored without their time part. The modality id is cast straight
                    // to WorkModalityEnum. An employee listed under several roles gets a separate
                    // entry for each.
                    project.StaffList.Add(new ProjectStaff
                    {
                        Employee = e,
                        Position = ProjectPositionEnum.Director,
                        FromDate = employee.FromDate.Date,
                        ToDate = employee.ToDate.Date,
                        WorkingPct = employee.WorkingPct,
                        ClientCostPct = employee.ClientCostPct,
                        ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                    });
                }

                ////  Fechas válidas de todos los subdirectores  ////

                if (!request.ProjectData.SubDirector.Any(x =>
                    (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                    (request.ProjectData.StartDate.Date <= DateTime.Today &&
                    x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today))))
                {
                    // Same present-period rule as for Directors. An empty SubDirector list also
                    // fails here, which keeps the following Max call working.
                    throw new GeneralException("Debe especificar un SubDirector en el periodo actual");
                }

                // Same end-coverage rule as for Directors: at least one SubDirector ends exactly
                // on EstimatedEndDate once the range check below also passes.
                if (request.ProjectData.SubDirector.Max(x => x.ToDate).Date < request.ProjectData.EstimatedEndDate.Date)
                {
                    throw new GeneralException("Debe actualizar el periodo del PM Líder");
                }

                ProjectEmployeeEditableData? outOfRangeSubDirector = request.ProjectData.SubDirector.FirstOrDefault(x => x.FromDate.Date < request.ProjectData.StartDate.Date || x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);

                // The first SubDirector outside the project's date range stops the update, and the
                // full name is fetched only for the message.
                if (outOfRangeSubDirector != null)
                {
                    Employee subd = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangeSubDirector.EmployeeId);
                    throw new GeneralException($"El SubDirector {subd.FullName} está fuera del rango de fechas del proyecto");
                }

                // SubDirector entries go through the same steps as Directors, adding entries with
                // position SubDirector.
                foreach (var employee in request.ProjectData.SubDirector)
                {
                    // The relocation is borrowed in the order Director, PmLeader, PmSupport. A
                    // value already borrowed into a Director item in the Director loop can be
                    // picked up here.
                    if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                    {
                        ProjectEmployeeEditableData? exists = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                        if (exists != null)
                        {
                            employee.Relocation = exists.Relocation;
                        }
                        else
                        {
                            ProjectEmployeeEditableData? exists2 = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                            if (exists2 != null)
                            {
                                employee.Relocation = exists2.Relocation;
                            }
                            else
                            {
                                ProjectEmployeeEditableData? exists3 = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                                if (exists3 != null)
                                {
                                    employee.Relocation = exists3.Relocation;
                                }
                                else
                                {
                                    throw new GeneralException("Debe especificar la reubicación del SubDirector");
                                }
                            }
                        }
                    }

                    // Same employee checks as for Directors. Status Deleted is excluded.
                    Employee? e = await _repository.SingleOrDefault<Employee>(
                        specification: x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                        new IncludeSpecificationBase<Employee>
                        {
                            Include = x => x.EmployeeExtension,
                            ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                        }
                    );

                    // Same order of existence, extension and business-unit checks as for
                    // Directors.
                    if (e == null)
                        throw new GeneralException("Existen SubDirectores que no son válidos");

                    if (e.EmployeeExtension == null)
                        throw new GeneralException($"El SubDirector {e.FullName} no es válido");

                    if (e.EmployeeExtension.BusinessUnit == null)
                        throw new GeneralException($"El SubDirector {e.FullName} no tiene una unidad de negocio asignada");

                    // Same 1990 lower bound as for Directors, for both dates.
                    if (employee.FromDate.Year < 1990)
                        throw new GeneralException($"La fecha inicio del SubDirector {e.FullName} es inválida");

                    if (employee.ToDate.Year < 1990)
                        throw new GeneralException($"La fecha fin del SubDirector {e.FullName} es inválida");

                    if (employee.FromDate.Date > request.ProjectData.EstimatedEndDate.Date || employee.ToDate.Date > request.ProjectData.EstimatedEndDate.Date)
                        throw new GeneralException($"La fecha inicio o fin del SubDirector {e.FullName} supera la fecha fin del proyecto");

                    // This write to the employee's extension can overwrite one made in the
                    // Director loop for the same employee.
                    if (employee.ProjectWorkModalityId == 3)
                        e.EmployeeExtension.Relocation = employee.Relocation;

                    project.StaffList.Add(new ProjectStaff
                    {
                        Employee = e,
                        Position = ProjectPositionEnum.SubDirector,
                        FromDate = employee.FromDate.Date,
                        ToDate = employee.ToDate.Date,
                        WorkingPct = employee.WorkingPct,
                        ClientCostPct = employee.ClientCostPct,
                        ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                    });
                }

                ////  Fechas válidas de todos los pmleader  ////

                if (!request.ProjectData.PmLeader.Any(x =>
                    (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                    (request.ProjectData.StartDate.Date <= DateTime.Today &&
                    x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today))))
                {
                    // Same present-period rule as for the other leading roles. An empty PmLeader
                    // list fails here before the Max call.
                    throw new GeneralException("Debe especificar un PM Líder en el periodo actual");
                }

                // The latest PmLeader ToDate must reach EstimatedEndDate, so one PmLeader ends
                // exactly on it once the range check passes.
                if (request.ProjectData.PmLeader.Max(x => x.ToDate).Date < request.ProjectData.EstimatedEndDate.Date)
                {
                    throw new GeneralException("Debe actualizar el periodo del PM Líder");
                }

                ProjectEmployeeEditableData? outOfRangePmLeader = request.ProjectData.PmLeader.FirstOrDefault(x => x.FromDate.Date < request.ProjectData.StartDate.Date || x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);

                // The first PmLeader outside the project range stops the update, and the name
                // lookup serves only the message.
                if (outOfRangePmLeader != null)
                {
                    Employee pml = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangePmLeader.EmployeeId);
                    throw new GeneralException($"El PM Leader {pml.FullName} está fuera del rango de fechas del proyecto");
                }

                // PmLeader entries follow the same steps, with position PmLeader.
                foreach (var employee in request.ProjectData.PmLeader)
                {
                    // The relocation is borrowed in the order Director, SubDirector, PmSupport.
                    if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                    {
                        ProjectEmployeeEditableData? exists = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                        if (exists != null)
                        {
                            employee.Relocation = exists.Relocation;
                        }
                        else
                        {
                            ProjectEmployeeEditableData? exists2 = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                            if (exists2 != null)
                            {
                                employee.Relocation = exists2.Relocation;
                            }
                            else
                            {
                                ProjectEmployeeEditableData? exists3 = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                                if (exists3 != null)
                                {
                                    employee.Relocation = exists3.Relocation;
                                }
                                else
                                {
                                    throw new GeneralException("Debe especificar la reubicación del PM Líder");
                                }
                            }
                        }
                    }

                    Employee? e = await _repository.SingleOrDefault<Employee>(x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted
                        , new IncludeSpecificationBase<Employee>
                        {
                            Include = x => x.EmployeeExtension,
                            ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                        }
                    );

                    // The employee must exist and must not be Deleted, and the extension and its
                    // business unit are loaded for the checks that follow.
                    if (e == null)
                        throw new GeneralException("Existe PM Líder que no son válidos");

                    if (e.EmployeeExtension == null)
                        throw new GeneralException($"El PM Líder {e.FullName} no es válido");

                    if (e.EmployeeExtension.BusinessUnit == null)
                        throw new GeneralException($"El PM Líder {e.FullName} no tiene una unidad de negocio asignada");

                    // Same 1990 lower bound as for the other roles.
                    if (employee.FromDate.Year < 1990)
                        throw new GeneralException($"La fecha inicio del PM Líder {e.FullName} es inválida");

                    if (employee.ToDate.Year < 1990)
                        throw new GeneralException($"La fecha fin del PM Líder {e.FullName} es inválida");

                    if (employee.FromDate.Date > request.ProjectData.EstimatedEndDate.Date || employee.ToDate.Date > request.ProjectData.EstimatedEndDate.Date)
                        throw new GeneralException($"La fecha inicio o fin del PM Líder {e.FullName} supera la fecha fin del proyecto");

                    if (employee.ProjectWorkModalityId == 3)
                        e.EmployeeExtension.Relocation = employee.Relocation;

                    // Added after the Director and SubDirector entries, following the role order
                    // of the rebuild.
                    project.StaffList.Add(new ProjectStaff
                    {
                        Employee = e,
                        Position = ProjectPositionEnum.PmLeader,
                        FromDate = employee.FromDate.Date,
                        ToDate = employee.ToDate.Date,
                        WorkingPct = employee.WorkingPct,
                        ClientCostPct = employee.ClientCostPct,
                        ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                    });
                }

                ////  Fechas válidas de todos los pmsupport  ////

                ProjectEmployeeEditableData? outOfRangePmSupport = request.ProjectData.PmSupport.FirstOrDefault(x => x.FromDate.Date < request.ProjectData.StartDate.Date || x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);

                // PmSupport gets only this range check. There is no present-period or end-coverage
                // rule, so an empty PmSupport list passes and adds no staff.
                if (outOfRangePmSupport != null)
                {
                    Employee pms = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangePmSupport.EmployeeId);
                    throw new GeneralException($"El PM Support {pms.FullName} está fuera del rango de fechas del proyecto");
                }

                // PmSupport entries follow the same steps as the other roles, with position
                // PmSupport.
                foreach (var employee in request.ProjectData.PmSupport)
                {
                    // The relocation is borrowed in the order Director, SubDirector, PmLeader.
                    if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                    {
                        ProjectEmployeeEditableData? exists = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                        if (exists != null)
                        {
                            employee.Relocation = exists.Relocation;
                        }
                        else
                        {
                            ProjectEmployeeEditableData? exists2 = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                            if (exists2 != null)
                            {
                                employee.Relocation = exists2.Relocation;
                            }
                            else
                            {
                                ProjectEmployeeEditableData? exists3 = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));

                                if (exists3 != null)
                                {
                                    employee.Relocation = exists3.Relocation;
                                }
                                else
                                {
                                    throw new GeneralException("Debe especificar la reubicación del PM Soporte");
                                }
                            }
                        }
                    }

                    // Same employee lookup as in the other role loops, with the extension and its
                    // business unit included.
                    Employee? e = await _repository.SingleOrDefault<Employee>(x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted
                        , new IncludeSpecificationBase<Employee>
                        {
                            Include = x => x.EmployeeExtension,
                            ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                        }
                    );

                    if (e == null)
                        throw new GeneralException("Existen PM Soporte que no son válidos");

                    if (e.EmployeeExtension == null)
                        throw new GeneralException($"El PM Soporte {e.FullName} no es válido");

                    if (e.EmployeeExtension.BusinessUnit == null)
                        throw new GeneralException($"El PM Soporte {e.FullName} no tiene una unidad de negocio asignada");

                    // Same 1990 lower bound for both dates.
                    if (employee.FromDate.Year < 1990)
                        throw new GeneralException($"La fecha inicio del PM Soporte {e.FullName} es inválida");

                    if (employee.ToDate.Year < 1990)
                        throw new GeneralException($"La fecha fin del PM Soporte {e.FullName} es inválida");

                    if (employee.FromDate.Date > request.ProjectData.EstimatedEndDate.Date || employee.ToDate.Date > request.ProjectData.EstimatedEndDate.Date)
                        throw new GeneralException($"La fecha inicio o fin del PM Soporte {e.FullName} supera la fecha fin del proyecto");

                    if (employee.ProjectWorkModalityId == 3)
                        e.EmployeeExtension.Relocation = employee.Relocation;

                    // The last entries appended to the rebuilt StaffList.
                    project.StaffList.Add(new ProjectStaff
                    {
                        Employee = e,
                        Position = ProjectPositionEnum.PmSupport,
                        FromDate = employee.FromDate.Date,
                        ToDate = employee.ToDate.Date,
                        WorkingPct = employee.WorkingPct,
                        ClientCostPct = employee.ClientCostPct,
                        ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                    });
                }

                // Catalog references are looked up only when they differ from the stored value.
                // Records with status Deleted are rejected.
                if (project.ProjectTypeId != request.ProjectData.ProjectTypeId)
                {
                    // When the type differs, the requested id must name a ProjectType whose status
                    // is not Deleted, or the update stops.
                    ProjectType? pt = await _repository.SingleOrDefault<ProjectType>(
                        specification: t => t.Id == request.ProjectData.ProjectTypeId && t.Status != GeneralStatusEnum.Deleted)
                        ?? throw new GeneralException("El identificador del tipo de proyecto no es válido");

                    // Only the id is assigned, taken from the record that was found.
                    project.ProjectTypeId = pt.Id;
                }

                if (project.AssignmentId != request.ProjectData.AssignmentId)
                {
                    ////  Si la asignación es diferente, actualizar y validar que la asignación exista ////

                    ProjectAssignment? pa = await _repository.SingleOrDefault<ProjectAssignment>(
                        specification: t => t.Id == request.ProjectData.AssignmentId && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El identificador de la asignación del proyecto no es válido");

                    // The assignment id is set from the record that was found.
                    project.AssignmentId = pa.Id;
                }

                // The requested CountryId is nullable, and a null value is searched as id 0.
                if (project.Location.CountryId != request.ProjectData.Location.CountryId)
                {
                    ////  Si el country es diferente, actualizar y validar que el country exista ////

                    Country? c = await _repository.SingleOrDefault<Country>(
                        specification: t => t.Id == (request.ProjectData.Location.CountryId ?? 0) && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El país de la ubicación del proyecto no es válido");

                    // Only CountryId is set here. The other location fields are copied later.
                    project.Location.CountryId = c.Id;
                }

                if (project.RegionId != request.ProjectData.RegionId)
                {
                    ////  Si la región es diferente, actualizar y validar que la región exista ////

                    Region? r = await _repository.SingleOrDefault<Region>(
                        specification: t => t.Id == request.ProjectData.RegionId && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El identificador de la región no es válido");

                    // The region id is set from the record that was found.
                    project.RegionId = r.Id;
                }

                // The currency must be Active, which is stricter than the not-Deleted rule used
                // for the other catalogs. It is also looked up with FirstOrDefault instead of
                // SingleOrDefault.
                if (project.CurrencyTypeId != request.ProjectData.CurrencyTypeId)
                {
                    ////  Si el moneda es diferente, actualizar y validar que la moneda exista  ////

                    CurrencyType? ct = await _repository.FirstOrDefault<CurrencyType>(
                        specification: c => c.Status == GeneralStatusEnum.Active && c.Id == request.ProjectData.CurrencyTypeId
                    ) ?? throw new GeneralException("El tipo de moneda no es válido");

                    // The currency id is set from the record that was found.
                    project.CurrencyTypeId = ct.Id;
                }

                // The project's creation date comes from its Created log event.
                LogEvent? le = await _repository.SingleOrDefault<LogEvent>(
                    specification: p => p.EntityType == EntityTypeEnum.Project && p.EntityId == project.Id && p.EventType == EventTypeEnum.Created);

                // Without a Created event, today's date is used, so the project is treated as
                // recent.
                var createdDate = le?.CreatedDate ?? DateTime.Today;

                // Projects created on or after the fixed cutoff must supply the owner fields
                // below. Example: for a project created before the cutoff, a request with
                // ProjectDeliveryId 0 raises no error, and the stored value is kept because the
                // update only runs for ids above 0.
                bool editOwner = createdDate >= new DateTime(2023, 2, 20);

                // Only an id of exactly 0 is caught here. A negative id passes this check and is
                // then skipped by the update below.
                if (editOwner && request.ProjectData.ProjectDeliveryId == 0)
                    throw new GeneralException("Debe especificar el Project Delivery");

                // An id of 0 or less never changes the stored delivery. Any other differing id
                // must name a record that is not Deleted.
                if (project.ProjectDeliveryId != request.ProjectData.ProjectDeliveryId && request.ProjectData.ProjectDeliveryId > 0)
                {
                    ////  Si el project delivery es diferente, actualizar y validar que exista  ////

                    ProjectDelivery? p = await _repository.SingleOrDefault<ProjectDelivery>(
                        specification: t => t.Id == request.ProjectData.ProjectDeliveryId && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El dato de Project delivery no es válido");

                    project.ProjectDeliveryId = p.Id;
                }

                // Same requirement for the real estate type on projects created from the cutoff
                // on.
                if (editOwner && request.ProjectData.RealEstateTypeId == 0)
                    throw new GeneralException("Debe especificar el Real Estate Type");

                // Same rule: only a positive, differing id is looked up and assigned.
                if (project.RealEstateTypeId != request.ProjectData.RealEstateTypeId && request.ProjectData.RealEstateTypeId > 0)
                {
                    ////  Si el real estate type es diferente, actualizar y validar que exista  ////

                    RealEstateType? r = await _repository.SingleOrDefault<RealEstateType>(
                        specification: t => t.Id == request.ProjectData.RealEstateTypeId && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El dato de real estate type no es válido");

                    project.RealEstateTypeId = r.Id;
                }

                // Same requirement for the principal or advisory agency.
                if (editOwner && request.ProjectData.PrincipalOrAdvisoryAgencyId == 0)
                    throw new GeneralException("Debe especificar el Principal/Advisory Agency");

                // Same rule: only a positive, differing id is looked up and assigned.
                if (project.PrincipalOrAdvisoryAgencyId != request.ProjectData.PrincipalOrAdvisoryAgencyId && request.ProjectData.PrincipalOrAdvisoryAgencyId > 0)
                {
                    ////  Si el principal/advisory agency es diferente, actualizar y validar que exista  ////

                    PrincipalOrAdvisoryAgency? p = await _repository.SingleOrDefault<PrincipalOrAdvisoryAgency>(
                        specification: t => t.Id == request.ProjectData.PrincipalOrAdvisoryAgencyId && t.Status != GeneralStatusEnum.Deleted
                    ) ?? throw new GeneralException("El dato de Principal/Advisory agency no es válido");

                    project.PrincipalOrAdvisoryAgencyId = p.Id;
                }

                // For recent projects the awarded date is required. For older ones a null value is
                // allowed and clears DateAwarded later.
                if (editOwner && request.ProjectData.DateAwarded == null)
                    throw new GeneralException("Debe especificar la fecha que se ganó el proyecto");

                // This stays false unless the procurement type changes below. It is passed to the
                // event after the save.
                bool projectIsOpen = false;

                // The request's integer is cast to the enum and compared with the stored type.
                // Only a change runs this block.
                if (project.ProjectProcurementType != (ProjectProcurementTypeEnum)request.ProjectData.ProjectProcurementType)
                {
                    // The clean-up below applies only when the project is leaving PSPM.
                    if (project.ProjectProcurementType == ProjectProcurementTypeEnum.PSPM)
                    {
                        // Leaving PSPM is blocked when any supplier has a legal document with
                        // status id 6. Null supplier or document collections are skipped, not
                        // treated as errors.
                        if (project.Suppliers != null && project.Suppliers.Any(s => s.LegalDocuments != null && s.LegalDocuments.Any(d => d.LegalDocumentStatusId == 6)))
                            throw new GeneralException("No se puede mover el proyecto de PSPM a PM. Existe al menos un contrato de proveedor firmado por ambas partes");

                        // The suppliers are dropped by setting the collection to null. Expenses
                        // whose GlobalExpense is OnlyForPSPM are filtered out, which relies on the
                        // Expense and GlobalExpense includes loaded at the start.
                        project.Suppliers = null;
                        project.Expenses = project.Expenses.Where(p => !p.Expense.GlobalExpense.OnlyForPSPM).ToList();
                    }

                    // True only when the type changed on a project that is neither Draft nor
                    // Rejected.
                    projectIsOpen = project.EntityStatus != ProjectStatusEnum.Draft && project.EntityStatus != ProjectStatusEnum.Rejected;

                    project.ProjectProcurementType = (ProjectProcurementTypeEnum)request.ProjectData.ProjectProcurementType;
                }

                // Makes sure the comparison block below can read the operational fields of a
                // project that had none.
                project.ProjectOperationalData ??= new ProjectOperationalData();

                // Each contact is replaced with a new value built from trimmed fields.
                // ClientContact, ConfidentialContact and InvoiceDeliveryContact are read directly
                // and must be present in the request.
                project.ClientContact = new FullContactInfo
                {
                    Name = request.ProjectData.ClientContact.Name?.Trim(),
                    Email = request.ProjectData.ClientContact.Email?.Trim(),
                    CellPhone = request.ProjectData.ClientContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.ClientContact.Comments?.Trim()
                };

                // PaymentContact and LegalContact may be null, in which case the stored contact
                // gets all fields null.
                project.PaymentsContact = new FullContactInfo
                {
                    Name = request.ProjectData.PaymentContact?.Name?.Trim(),
                    Email = request.ProjectData.PaymentContact?.Email?.Trim(),
                    CellPhone = request.ProjectData.PaymentContact?.CellPhone?.Trim(),
                    Comments = request.ProjectData.PaymentContact?.Comments?.Trim()
                };

                project.LegalContact = new FullContactInfo
                {
                    Name = request.ProjectData.LegalContact?.Name?.Trim(),
                    Email = request.ProjectData.LegalContact?.Email?.Trim(),
                    CellPhone = request.ProjectData.LegalContact?.CellPhone?.Trim(),
                    Comments = request.ProjectData.LegalContact?.Comments?.Trim()
                };

                project.ConfidentialInfoContact = new FullContactInfo
                {
                    Name = request.ProjectData.ConfidentialContact.Name?.Trim(),
                    Email = request.ProjectData.ConfidentialContact.Email?.Trim(),
                    CellPhone = request.ProjectData.ConfidentialContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.ConfidentialContact.Comments?.Trim()
                };

                project.InvoiceDeliveryContact = new FullContactInfo
                {
                    Name = request.ProjectData.InvoiceDeliveryContact.Name?.Trim(),
                    Email = request.ProjectData.InvoiceDeliveryContact.Email?.Trim(),
                    CellPhone = request.ProjectData.InvoiceDeliveryContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.InvoiceDeliveryContact.Comments?.Trim()
                };

                // The location fields are trimmed one by one. CountryId was handled earlier with
                // its own lookup.
                project.AccountingId = request.ProjectData.AccountingId?.Trim();
                project.Location.Street = request.ProjectData.Location.Street?.Trim();
                project.Location.Ext = request.ProjectData.Location.Ext?.Trim();
                project.Location.Int = request.ProjectData.Location.Int?.Trim();
                project.Location.District = request.ProjectData.Location.District?.Trim();
                project.Location.City = request.ProjectData.Location.City?.Trim();
                project.Location.State = request.ProjectData.Location.State?.Trim();
                project.Location.ZipCode = request.ProjectData.Location.ZipCode?.Trim();
                // Both project dates are stored without their time part, matching how the staff
                // dates were checked.
                project.StartDate = request.ProjectData.StartDate.Date;
                project.EstimatedEndDate = request.ProjectData.EstimatedEndDate.Date;
                // The business unit is derived again on every update, through SubDirector's
                // Employee, its EmployeeExtension and that extension's BusinessUnit. This runs
                // after the staff rebuild.
                project.TelnelorBusinessUnit = project.SubDirector.Employee.EmployeeExtension.BusinessUnit;
                project.Referral = request.ProjectData.Referral;
                // Broker keeps a value only when Referral is true and is null otherwise.
                project.Broker = request.ProjectData.Referral ? request.ProjectData.Broker?.Trim() : null;
                project.SquareMeters = request.ProjectData.SquareMeters;
                project.HardCosts = request.ProjectData.HardCosts;
                project.SoftCosts = request.ProjectData.SoftCosts;
                project.Notes = request.ProjectData.Notes?.Trim();
                project.ClientPaymentTerms = request.ProjectData.ClientPaymentTerms;
                project.ClientAcceptanceBy = request.ProjectData.ClientAcceptanceBy?.Trim();
                project.DateAwarded = request.ProjectData.DateAwarded?.Date;
                // Likewise, the broker percentage becomes zero when Referral is false.
                project.BrokerPercentage = request.ProjectData.Referral ? request.ProjectData.BrokerPercentage : decimal.Zero;
                project.NameWd = request.ProjectData.NameWd;

                // A new ProjectOperationalData replaces the existing one when any compared field
                // differs. Restrictions and EHS are compared as the JSON text of the request
                // lists, the same form that is stored. Phase is trimmed before the comparison.
                // CurrentCondition and the provider and scope texts are compared as sent but
                // stored trimmed, so " X" against a stored "X" counts as a change.
                if (
                    project.ProjectOperationalData.Phase != request.ProjectData.OperationalData.Phase?.Trim() ||
                    project.ProjectOperationalData.CurrentCondition != request.ProjectData.OperationalData.CurrentCondition ||
                    project.ProjectOperationalData.ProgrammedPct != request.ProjectData.OperationalData.ProgrammedPct ||
                    project.ProjectOperationalData.ReProgrammedPct != request.ProjectData.OperationalData.ReProgrammedPct ||
                    project.ProjectOperationalData.RealPct != request.ProjectData.OperationalData.RealPct ||
                    project.ProjectOperationalData.FinishedPct != request.ProjectData.OperationalData.FinishedPct ||
                    project.ProjectOperationalData.BaseBudget != request.ProjectData.OperationalData.BaseBudget ||
                    project.ProjectOperationalData.AmountByContract != request.ProjectData.OperationalData.AmountByContract ||
                    project.ProjectOperationalData.PendingForContract != request.ProjectData.OperationalData.PendingForContract ||
                    project.ProjectOperationalData.ExecutedBudget != request.ProjectData.OperationalData.ExecutedBudget ||
                    project.ProjectOperationalData.AmountBilled != request.ProjectData.OperationalData.AmountBilled ||
                    project.ProjectOperationalData.AmountPayed != request.ProjectData.OperationalData.AmountPayed ||
                    project.ProjectOperationalData.Restrictions != JsonSerializer.Serialize(request.ProjectData.OperationalData.RestrictionList) ||
                    project.ProjectOperationalData.EHS != JsonSerializer.Serialize(request.ProjectData.OperationalData.EhsList) ||
                    project.ProjectOperationalData.DesignerProvider != request.ProjectData.OperationalData.DesignerProvider ||
                    project.ProjectOperationalData.ConstructorProvider != request.ProjectData.OperationalData.ConstructorProvider ||
                    project.ProjectOperationalData.OtherProvider != request.ProjectData.OperationalData.OtherProvider ||
                    project.ProjectOperationalData.ProjectScope != request.ProjectData.OperationalData.Scope ||
                    project.ProjectOperationalData.AuditQA != request.ProjectData.OperationalData.AuditQA ||
                    project.ProjectOperationalData.ResultQA != request.ProjectData.OperationalData.ResultQA
                )
                {
                    // Every operational field is taken from the request. Updated is not part of
                    // this initializer.
                    project.ProjectOperationalData = new ProjectOperationalData
                    {
                        Phase = request.ProjectData.OperationalData.Phase?.Trim(),
                        CurrentCondition = request.ProjectData.OperationalData.CurrentCondition?.Trim(),
                        ProgrammedPct = request.ProjectData.OperationalData.ProgrammedPct,
                        ReProgrammedPct = request.ProjectData.OperationalData.ReProgrammedPct,
                        RealPct = request.ProjectData.OperationalData.RealPct,
                        FinishedPct = request.ProjectData.OperationalData.FinishedPct,
                        BaseBudget = request.ProjectData.OperationalData.BaseBudget,
                        AmountByContract = request.ProjectData.OperationalData.AmountByContract,
                        PendingForContract = request.ProjectData.OperationalData.PendingForContract,
                        ExecutedBudget = request.ProjectData.OperationalData.ExecutedBudget,
                        AmountBilled = request.ProjectData.OperationalData.AmountBilled,
                        AmountPayed = request.ProjectData.OperationalData.AmountPayed,
                        Restrictions = JsonSerializer.Serialize(request.ProjectData.OperationalData.RestrictionList),
                        EHS = JsonSerializer.Serialize(request.ProjectData.OperationalData.EhsList),
                        DesignerProvider = request.ProjectData.OperationalData.DesignerProvider?.Trim(),
                        ConstructorProvider = request.ProjectData.OperationalData.ConstructorProvider?.Trim(),
                        OtherProvider = request.ProjectData.OperationalData.OtherProvider?.Trim(),
                        ProjectScope = request.ProjectData.OperationalData.Scope?.Trim(),
                        AuditQA = request.ProjectData.OperationalData.AuditQA,
                        ResultQA = request.ProjectData.OperationalData.ResultQA
                    };
                }

                // Set after the block so it applies whether the operational data was replaced or
                // kept. A null Updated clears the stored value.
                project.ProjectOperationalData.Updated = request.ProjectData.OperationalData.Updated?.Date;

                // One save covers everything changed above: project fields, the rebuilt staff
                // list, employee relocations, and suppliers and expenses.
                await _unitOfWork.SaveChangesAsync();

                // Runs only after the save succeeds. The event gets the editor's full name, the
                // updated project and projectIsOpen. If publishing throws, the save has already
                // run and the caller still receives an error.
                await _mediator.Publish(new ProjectUpdateEvent(loggedUser.Employee.FullName, project, projectIsOpen), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, GeneralException included, is replaced by a GeneralException
                // with a generic message, with the original message passed as the second argument.
                // The original exception object is not passed on.
                throw new GeneralException("Error al actualizar información del proyecto", ex.Message);
            }
        }
    }
}
