/*
 * Creates a project from a MediatR request after checking the request against stored data, and
 * throws a GeneralException at the first problem it finds. The handler checks that the name is not
 * taken, that the logged user and the client exist, and that each staff role list is valid. It
 * then resolves the catalog entries and builds a Draft Project with its contacts, location,
 * operational data and staff. The steps run in a fixed order: checks, build, repository Create,
 * unit-of-work save, then publishing a ProjectCreateEvent, and only after that handing the project
 * to the request's output port. Any failure along the way is caught and thrown again as one
 * wrapped GeneralException.
 */
using System.Linq.Expressions;
using System.Text.Json;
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
using UseCases.ProjectUseCases.Notifications;
using UseCases.ProjectUseCases.Requests;

namespace UseCases.ProjectUseCases.RequestHandlers;

/// <summary>
/// Handles ProjectCreateInputPort with no response value; the created project reaches the caller
/// only through request.OutputPort.Handle, never as a return value.
/// </summary>
public class ProjectCreateInteractor : AsyncRequestHandler<ProjectCreateInputPort>
{
    /// <summary>
    /// All reads and the final Create go through this repository; some reads are tracked
    /// (SingleOrDefault) and the ones that only feed error messages use SingleOrDefaultNoTracking.
    /// </summary>
    private readonly ITelnelorRepository _repository;
    /// <summary>
    /// Committed once, after the project is created; nothing is saved while the checks run, so a
    /// throw before that point writes nothing through this unit of work.
    /// </summary>
    private readonly IUnitOfWork _unitOfWork;
    /// <summary>
    /// Used only to publish ProjectCreateEvent after the save has succeeded.
    /// </summary>
    private readonly IMediator _mediator;

    public ProjectCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    /// <summary>
    /// Each check throws at once, so only the first failing rule is reported. The request object is
    /// changed in place along the way: empty relocations are filled and zero catalog ids get
    /// defaults before the values are copied into the new project.
    /// </summary>
    protected override async Task Handle(ProjectCreateInputPort request, CancellationToken cancellationToken)
    {
        // Everything is inside one try, so a GeneralException thrown by a check is also caught
        // below and wrapped again.
        try
        {
            // The match ignores case because both sides are upper-cased, so "Alpha" and "ALPHA"
            // collide. The request name is compared as sent; trimming happens only when the
            // project is built.
            var existingProject = await _repository.SingleOrDefault<Project>(p =>
                    p.ProjectName.ToUpper() == request.ProjectData.ProjectName.ToUpper());

            if (existingProject != null)
                throw new GeneralException("Existe un proyecto con el nombre especificado");

            // The logged user must exist, must not have status Deleted, and has Employee loaded so its
            // full name can go into the creation event.
            var loggedUser = await _repository.SingleOrDefault<User>(p =>
                p.Id == request.LoggedUserId &&
                p.Status != GeneralStatusEnum.Deleted,
                new IncludeSpecificationBase<User>(x => x.Employee));

            if (loggedUser == null)
                throw new GeneralException("El usuario registrado no existe");

            // The type name is written out in full because Client is also the name of an imported
            // namespace.
            var client = await _repository.SingleOrDefault<BELROREN.Domain.POCOEntities.Client.Client>(t =>
                t.Id == request.ProjectData.ClientId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (client == null)
                throw new GeneralException("El identificador del cliente no es válido");

            // Filled by the four role loops in the order Director, SubDirector, PmLeader,
            // PmSupport, then assigned as the project's StaffList.
            var staffs = new List<ProjectStaff>();

            // At least one Director entry must cover the current period. With today as day 0: if
            // the project starts on day +5, some entry must start exactly on day +5. If it started
            // on day -30 and ends on day +60, an entry from -30 to +10 passes but one from -30 to
            // -1 does not. If the estimated end is already past (day -1), any entry that started
            // by today passes.
            if (!request.ProjectData.Director.Any(x =>
                    (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                    (request.ProjectData.StartDate.Date <= DateTime.Today &&
                     x.FromDate.Date <= DateTime.Today && (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today))))
                throw new GeneralException("Debe especificar un Director en el periodo actual");

            // Every entry must lie inside the project dates. With the project running from day 0
            // to day 100, an entry from day -1 or to day 101 is rejected, and the first such entry
            // is the one named in the error.
            var outOfRangeDirector = request.ProjectData.Director.FirstOrDefault(x =>
                x.FromDate.Date < request.ProjectData.StartDate.Date ||
                x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);

            if (outOfRangeDirector != null)
            {
                // Loaded without tracking because it only supplies the name for the error message.
                var employee = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangeDirector.EmployeeId);
                throw new GeneralException($"El Director {employee.FullName} está fuera del rango de fechas del proyecto");
            }

            // For each Director entry: fill a missing relocation, load and check the stored
            // employee, then add a ProjectStaff.
            foreach (var employee in request.ProjectData.Director)
            {
                // An entry with ProjectWorkModalityId 3 needs a relocation. If it is blank, the
                // relocation is copied from another role entry of the same employee that has
                // modality 3 and a relocation.
                if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                {
                    // Sources are tried in this order: SubDirector, then PmLeader, then PmSupport.
                    // The first match wins, and the value is written back into this request entry.
                    var subdirector = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                          x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                    if (subdirector != null)
                        employee.Relocation = subdirector.Relocation;
                    else
                    {
                        var pmLeader = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                        x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                        if (pmLeader != null)
                            employee.Relocation = pmLeader.Relocation;
                        else
                        {
                            var pmSupport = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                              x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                            if (pmSupport != null)
                                employee.Relocation = pmSupport.Relocation;
                            else
                                throw new GeneralException("Debe especificar la reubicación del Director");
                        }
                    }
                }

                // This is a tracked load of a non-Deleted employee with its extension and
                // business unit. Each role entry hits the repository once, so duplicates in a list
                // are loaded again.
                var dbEmployee = await _repository.SingleOrDefault<Employee>(
                    x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                    });

                // Null means no employee with that id exists with a status other than Deleted.
                if (dbEmployee == null)
                    throw new GeneralException("Existen Directores que no son válidos");

                // The extension is required here, and both the BusinessUnit check and the unit ids
                // taken after the project is built read from it.
                if (dbEmployee.EmployeeExtension == null)
                    throw new GeneralException($"El Director {dbEmployee.FullName} no es válido");

                if (dbEmployee.EmployeeExtension.BusinessUnit == null)
                    throw new GeneralException($"El Director {dbEmployee.FullName} no tiene una unidad de negocio asignada");

                // The year checks run after the range check above, so they only reach entries that
                // already lie inside the project dates.
                if (employee.FromDate.Year < 1990)
                    throw new GeneralException($"La fecha inicio del Director {dbEmployee.FullName} es inválida");

                if (employee.ToDate.Year < 1990)
                    throw new GeneralException($"La fecha fin del Director {dbEmployee.FullName} es inválida");

                // The relocation is written onto the loaded employee's extension rather than the
                // staff record, so it changes the employee itself.
                if (employee.ProjectWorkModalityId == 3)
                    dbEmployee.EmployeeExtension.Relocation = employee.Relocation;

                // Dates are cut to the day, and the modality id is cast straight to
                // WorkModalityEnum without checking it against the enum.
                staffs.Add(new ProjectStaff
                {
                    Employee = dbEmployee,
                    Position = ProjectPositionEnum.Director,
                    FromDate = employee.FromDate.Date,
                    ToDate = employee.ToDate.Date,
                    WorkingPct = employee.WorkingPct,
                    ClientCostPct = employee.ClientCostPct,
                    ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                });
            }

            // SubDirector entries must cover the current period under the same rule as Directors.
            if (!request.ProjectData.SubDirector.Any(x => (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                                                          (request.ProjectData.StartDate.Date <= DateTime.Today &&
                                                           x.FromDate.Date <= DateTime.Today &&
                                                           (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today))))
                throw new GeneralException("Debe especificar un SubDirector en el periodo actual");

            // Same date-range rule as for Directors, applied to SubDirector entries.
            var outOfRangeSubDirector = request.ProjectData.SubDirector.FirstOrDefault(x =>
                x.FromDate.Date < request.ProjectData.StartDate.Date ||
                x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);
            
            if (outOfRangeSubDirector != null)
            {
                var employee = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangeSubDirector.EmployeeId);
                throw new GeneralException($"El SubDirector {employee.FullName} está fuera del rango de fechas del proyecto");
            }
            
            // Relocation sources here are Director, then PmLeader, then PmSupport. Director
            // entries filled in the loop above now count as sources, because that loop wrote
            // relocations back into the request.
            foreach (var employee in request.ProjectData.SubDirector)
            {
                if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                {
                    var subdirector = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                      x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                    if (subdirector != null)
                        employee.Relocation = subdirector.Relocation;
                    else
                    {
                        var pmLeader = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                        x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                        if (pmLeader != null)
                            employee.Relocation = pmLeader.Relocation;
                        else
                        {
                            var pmSupport = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                              x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                            if (pmSupport != null)
                                employee.Relocation = pmSupport.Relocation;
                            else
                                throw new GeneralException("Debe especificar la reubicación del SubDirector");
                        }
                    }
                }

                // This is a separate tracked load per entry, so an employee listed in several
                // roles is loaded once per role.
                var dbEmployee = await _repository.SingleOrDefault<Employee>(
                    x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                    });

                // Reports the failure for the SubDirector list as a whole without naming the
                // entry, because no employee record was found to name.
                if (dbEmployee == null)
                    throw new GeneralException("Existen SubDirectores que no son válidos");
                
                if (dbEmployee.EmployeeExtension == null)
                    throw new GeneralException($"El SubDirector {dbEmployee.FullName} no es válido");

                if (dbEmployee.EmployeeExtension.BusinessUnit == null)
                    throw new GeneralException($"El SubDirector {dbEmployee.FullName} no tiene una unidad de negocio asignada");

                if (employee.FromDate.Year < 1990)
                    throw new GeneralException($"La fecha inicio del SubDirector {dbEmployee.FullName} es inválida");

                if (employee.ToDate.Year < 1990)
                    throw new GeneralException($"La fecha fin del SubDirector {dbEmployee.FullName} es inválida");

                if (employee.ProjectWorkModalityId == 3)
                    dbEmployee.EmployeeExtension.Relocation = employee.Relocation;
                
                staffs.Add(new ProjectStaff
                {
                    Employee = dbEmployee,
                    Position = ProjectPositionEnum.SubDirector,
                    FromDate = employee.FromDate.Date,
                    ToDate = employee.ToDate.Date,
                    WorkingPct = employee.WorkingPct,
                    ClientCostPct = employee.ClientCostPct,
                    ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                });
            }

            // PmLeader entries must cover the current period under the same rule as Directors.
            if (!request.ProjectData.PmLeader.Any(x => (request.ProjectData.StartDate.Date > DateTime.Today && x.FromDate.Date == request.ProjectData.StartDate.Date) ||
                                                       (request.ProjectData.StartDate.Date <= DateTime.Today &&
                                                        x.FromDate.Date <= DateTime.Today &&
                                                        (x.ToDate.Date >= DateTime.Today || request.ProjectData.EstimatedEndDate.Date < DateTime.Today))))
                throw new GeneralException("Debe especificar un PM Líder en el periodo actual");

            // Same date-range rule as for the other roles, applied to PmLeader entries.
            var outOfRangePmLeader = request.ProjectData.PmLeader.FirstOrDefault(x =>
                x.FromDate.Date < request.ProjectData.StartDate.Date ||
                x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);
            
            if (outOfRangePmLeader != null)
            {
                var employee = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangePmLeader.EmployeeId);
                throw new GeneralException($"El PM Leader {employee.FullName} está fuera del rango de fechas del proyecto");
            }
            
            // Relocation sources here are Director, then SubDirector, then PmSupport.
            foreach (var employee in request.ProjectData.PmLeader)
            {
                if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                {
                    var subdirector = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                       x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                    if (subdirector != null)
                        employee.Relocation = subdirector.Relocation;
                    else
                    {
                        var pmLeader = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                        x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                        if (pmLeader != null)
                            employee.Relocation = pmLeader.Relocation;
                        else
                        {
                            var pmSupport = request.ProjectData.PmSupport.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                              x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                            if (pmSupport != null)
                                employee.Relocation = pmSupport.Relocation;
                            else
                                throw new GeneralException("Debe especificar la reubicación del PM Líder");
                        }
                    }
                }

                // Same tracked load with extension and business unit as in the other role loops.
                var dbEmployee = await _repository.SingleOrDefault<Employee>(
                    x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                    });

                if (dbEmployee == null)
                    throw new GeneralException("Existe PM Líder que no son válidos");
                
                if (dbEmployee.EmployeeExtension == null)
                    throw new GeneralException($"El PM Líder {dbEmployee.FullName} no es válido");

                if (dbEmployee.EmployeeExtension.BusinessUnit == null)
                    throw new GeneralException($"El PM Líder {dbEmployee.FullName} no tiene una unidad de negocio asignada");

                if (employee.FromDate.Year < 1990)
                    throw new GeneralException($"La fecha inicio del PM Líder {dbEmployee.FullName} es inválida");

                if (employee.ToDate.Year < 1990)
                    throw new GeneralException($"La fecha fin del PM Líder {dbEmployee.FullName} es inválida");

                // The relocation is copied onto the extension only for modality 3; other entries
                // leave the stored relocation unchanged.
                if (employee.ProjectWorkModalityId == 3)
                    dbEmployee.EmployeeExtension.Relocation = employee.Relocation;
                
                staffs.Add(new ProjectStaff
                {
                    Employee = dbEmployee,
                    Position = ProjectPositionEnum.PmLeader,
                    FromDate = employee.FromDate.Date,
                    ToDate = employee.ToDate.Date,
                    WorkingPct = employee.WorkingPct,
                    ClientCostPct = employee.ClientCostPct,
                    ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                });
            }

            // PmSupport has no current-period check, so an empty PmSupport list is accepted, while
            // the date-range rule still applies to every entry it has.
            var outOfRangePmSupport = request.ProjectData.PmSupport.FirstOrDefault(x =>
                x.FromDate.Date < request.ProjectData.StartDate.Date ||
                x.ToDate.Date > request.ProjectData.EstimatedEndDate.Date);
            
            if (outOfRangePmSupport != null)
            {
                var employee = await _repository.SingleOrDefaultNoTracking<Employee>(x => x.Id == outOfRangePmSupport.EmployeeId);
                throw new GeneralException($"El PM Support {employee.FullName} está fuera del rango de fechas del proyecto");
            }
            
            // Relocation sources here are Director, then SubDirector, then PmLeader.
            foreach (var employee in request.ProjectData.PmSupport)
            {
                if (employee.ProjectWorkModalityId == 3 && string.IsNullOrWhiteSpace(employee.Relocation))
                {
                    var subdirector = request.ProjectData.Director.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                       x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                    if (subdirector != null)
                        employee.Relocation = subdirector.Relocation;
                    else
                    {
                        var pmLeader = request.ProjectData.SubDirector.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId &&
                                                                                        x.ProjectWorkModalityId == 3 && !string.IsNullOrWhiteSpace(x.Relocation));
                        if (pmLeader != null)
                            employee.Relocation = pmLeader.Relocation;
                        else
                        {
                            var pmSupport = request.ProjectData.PmLeader.FirstOrDefault(x => x.EmployeeId == employee.EmployeeId && 
                                                                                             x.ProjectWorkModalityId == 3 && 
                                                                                             !string.IsNullOrWhiteSpace(x.Relocation));
                            if (pmSupport != null)
                                employee.Relocation = pmSupport.Relocation;
                            else
                                throw new GeneralException("Debe especificar la reubicación del PM Soporte");
                        }
                    }
                }

                // Same load and checks as for the other roles, with PmSupport wording in the
                // messages.
                var dbEmployee = await _repository.SingleOrDefault<Employee>(
                    x => x.Id == employee.EmployeeId && x.Status != EmployeeStatusEnum.Deleted,
                    new IncludeSpecificationBase<Employee>
                    {
                        Include = x => x.EmployeeExtension,
                        ThenIncludes = { x => (x as EmployeeExtension).BusinessUnit }
                    });

                if (dbEmployee == null)
                    throw new GeneralException("Existen PM Soporte que no son válidos");
                
                if (dbEmployee.EmployeeExtension == null)
                    throw new GeneralException($"El PM Soporte {dbEmployee.FullName} no es válido");

                if (dbEmployee.EmployeeExtension.BusinessUnit == null)
                    throw new GeneralException($"El PM Soporte {dbEmployee.FullName} no tiene una unidad de negocio asignada");

                if (employee.FromDate.Year < 1990)
                    throw new GeneralException($"La fecha inicio del PM Soporte {dbEmployee.FullName} es inválida");

                if (employee.ToDate.Year < 1990)
                    throw new GeneralException($"La fecha fin del PM Soporte {dbEmployee.FullName} es inválida");

                if (employee.ProjectWorkModalityId == 3)
                    dbEmployee.EmployeeExtension.Relocation = employee.Relocation;
                
                staffs.Add(new ProjectStaff
                {
                    Employee = dbEmployee,
                    Position = ProjectPositionEnum.PmSupport,
                    FromDate = employee.FromDate.Date,
                    ToDate = employee.ToDate.Date,
                    WorkingPct = employee.WorkingPct,
                    ClientCostPct = employee.ClientCostPct,
                    ProjectWorkModality = (WorkModalityEnum)employee.ProjectWorkModalityId
                });
            }

            // Catalog references are resolved after all staff checks. Each must exist with a
            // status other than Deleted, and each failure has its own message.
            var projectType = await _repository.SingleOrDefault<ProjectType>(t =>
                t.Id == request.ProjectData.ProjectTypeId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (projectType == null)
                throw new GeneralException("El identificador del tipo de proyecto no es válido");

            var projectAssignment = await _repository.SingleOrDefault<ProjectAssignment>(t =>
                t.Id == request.ProjectData.AssignmentId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (projectAssignment == null)
                throw new GeneralException("El identificador de la asignación del proyecto no es válido");

            // A null CountryId becomes 0 so the filter compares two ints. The lookup then fails,
            // and the method throws, unless a non-Deleted country has that id.
            var countryId = request.ProjectData.Location.CountryId ?? 0;
            var country = await _repository.SingleOrDefault<Country>(t =>
                t.Id == countryId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (country == null)
                throw new GeneralException("El país de la ubicación del proyecto no es válido");

            // The region lookup uses RegionId directly, so it cannot be null here.
            var region = await _repository.SingleOrDefault<Region>(t =>
                t.Id == request.ProjectData.RegionId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (region == null)
                throw new GeneralException("El identificador de la región no es válido");

            // A zero id is replaced with 1 in the request before the lookup, and that row must
            // still exist and not be Deleted.
            if (request.ProjectData.ProjectDeliveryId == 0)
                request.ProjectData.ProjectDeliveryId = 1;

            var projectDelivery = await _repository.SingleOrDefault<ProjectDelivery>(t =>
                t.Id == request.ProjectData.ProjectDeliveryId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (projectDelivery == null)
                throw new GeneralException("El dato de Project delivery no es válido");
            
            // A zero id becomes 18, under the same rule as the other defaults.
            if (request.ProjectData.RealEstateTypeId == 0)
                request.ProjectData.RealEstateTypeId = 18;

            var realEstateType = await _repository.SingleOrDefault<RealEstateType>(t =>
                t.Id == request.ProjectData.RealEstateTypeId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (realEstateType == null)
                throw new GeneralException("El dato de Real estate type no es válido");
            
            // A zero id becomes 1 before the lookup, as for the project delivery.
            if (request.ProjectData.PrincipalOrAdvisoryAgencyId == 0)
                request.ProjectData.PrincipalOrAdvisoryAgencyId = 1;

            var principalOrAdvisoryAgency = await _repository.SingleOrDefault<PrincipalOrAdvisoryAgency>(t =>
                t.Id == request.ProjectData.PrincipalOrAdvisoryAgencyId &&
                t.Status != GeneralStatusEnum.Deleted);

            if (principalOrAdvisoryAgency == null)
                throw new GeneralException("El dato de Principal/Advisory agency no es válido");

            // Currency uses a positive match on status Active, while the other catalogs exclude status
            // Deleted.
            var currency = await _repository.FirstOrDefault<CurrencyType>(c =>
                c.Status == GeneralStatusEnum.Active && c.Id == request.ProjectData.CurrencyTypeId);

            if(currency == null)
                throw new GeneralException("El tipo de moneda no es válido");

            // The new project always starts as Draft. ClientContact, ConfidentialContact,
            // InvoiceDeliveryContact, Location and OperationalData are read without null checks,
            // so they are required. PaymentContact and LegalContact use ?., so if either is
            // missing its contact is created with all fields null. Broker is kept only when
            // Referral is true, and BrokerPercentage becomes 0 otherwise. RestrictionList and
            // EhsList are stored as JSON strings.
            var newProject = new Project
            {
                EntityStatus = ProjectStatusEnum.Draft,
                Client = client,
                ClientContact = new()
                {
                    Name = request.ProjectData.ClientContact.Name?.Trim(),
                    Email = request.ProjectData.ClientContact.Email?.Trim(),
                    CellPhone = request.ProjectData.ClientContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.ClientContact.Comments?.Trim()
                },
                PaymentsContact = new()
                {
                    Name = request.ProjectData.PaymentContact?.Name?.Trim(),
                    Email = request.ProjectData.PaymentContact?.Email?.Trim(),
                    CellPhone = request.ProjectData.PaymentContact?.CellPhone?.Trim(),
                    Comments = request.ProjectData.PaymentContact?.Comments?.Trim()
                },
                LegalContact = new()
                {
                    Name = request.ProjectData.LegalContact?.Name?.Trim(),
                    Email = request.ProjectData.LegalContact?.Email?.Trim(),
                    CellPhone = request.ProjectData.LegalContact?.CellPhone?.Trim(),
                    Comments = request.ProjectData.LegalContact?.Comments?.Trim()
                },
                ConfidentialInfoContact = new()
                {
                    Name = request.ProjectData.ConfidentialContact.Name?.Trim(),
                    Email = request.ProjectData.ConfidentialContact.Email?.Trim(),
                    CellPhone = request.ProjectData.ConfidentialContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.ConfidentialContact.Comments?.Trim()
                },
                InvoiceDeliveryContact = new()
                {
                    Name = request.ProjectData.InvoiceDeliveryContact.Name?.Trim(),
                    Email = request.ProjectData.InvoiceDeliveryContact.Email?.Trim(),
                    CellPhone = request.ProjectData.InvoiceDeliveryContact.CellPhone?.Trim(),
                    Comments = request.ProjectData.InvoiceDeliveryContact.Comments?.Trim()
                },
                AccountingId = request.ProjectData.AccountingId?.Trim(),
                ProjectName = request.ProjectData.ProjectName.Trim(),
                Region = region,
                Location = new()
                {
                    Street = request.ProjectData.Location.Street?.Trim(),
                    Ext = request.ProjectData.Location.Ext?.Trim(),
                    Int = request.ProjectData.Location.Int?.Trim(),
                    District = request.ProjectData.Location.District?.Trim(),
                    City = request.ProjectData.Location.City?.Trim(),
                    State = request.ProjectData.Location.State?.Trim(),
                    Country = country,
                    ZipCode = request.ProjectData.Location.ZipCode?.Trim()
                },
                StartDate = request.ProjectData.StartDate.Date,
                EstimatedEndDate = request.ProjectData.EstimatedEndDate.Date,
                StaffList = staffs,
                ProjectType = projectType,
                ProjectProcurementType = (ProjectProcurementTypeEnum)request.ProjectData.ProjectProcurementType,
                Assignment = projectAssignment,
                Referral = request.ProjectData.Referral,
                Broker = request.ProjectData.Referral ? request.ProjectData.Broker?.Trim() : null,
                SquareMeters = request.ProjectData.SquareMeters,
                HardCosts = request.ProjectData.HardCosts,
                SoftCosts = request.ProjectData.SoftCosts,
                Notes = request.ProjectData.Notes?.Trim(),
                ClientPaymentTerms = request.ProjectData.ClientPaymentTerms,
                ClientAcceptanceBy = request.ProjectData.ClientAcceptanceBy?.Trim(),
                CurrencyType = currency,
                ProjectDelivery = projectDelivery,
                RealEstateType = realEstateType,
                PrincipalOrAdvisoryAgency = principalOrAdvisoryAgency,
                DateAwarded = request.ProjectData.DateAwarded?.Date,
                BrokerPercentage = request.ProjectData.Referral ? request.ProjectData.BrokerPercentage : 0,
                NameWd = request.ProjectData.NameWd,
                ProjectOperationalData = new()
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
                    ResultQA = request.ProjectData.OperationalData.ResultQA,
                    Updated = request.ProjectData.OperationalData.Updated?.Date,
                }
            };

            // Both unit ids come from the employee extension reached through the new project's
            // SubDirector member. That extension, with its BusinessUnit, was loaded and checked
            // for every staff entry above.
            newProject.TelnelorUnitId = newProject.SubDirector.Employee.EmployeeExtension.TelnelorUnitId;
            newProject.TelnelorBusinessUnitId = newProject.SubDirector.Employee.EmployeeExtension.BusinessUnitId;
            
            // The project is registered with the repository here and written only by the save that
            // follows.
            await _repository.Create(newProject);
            
            // The save runs before publishing, so handlers of ProjectCreateEvent see a project
            // that has already been saved. If the publish throws, the save is not undone here.
            await _unitOfWork.SaveChangesAsync();
            
            // The event carries the logged user's full name, which is why Employee was included in
            // the user load.
            await _mediator.Publish(new ProjectCreateEvent(loggedUser.Employee.FullName, newProject), cancellationToken);
            
            // Reached only after the save and the publish have both succeeded.
            request.OutputPort.Handle(newProject);
        }
        catch (Exception ex)
        {
            // Every exception, including the GeneralExceptions thrown above, is replaced by one
            // GeneralException with a fixed message. The original message is passed as the second
            // argument.
            throw new GeneralException("Error al dar de alta el proyecto", ex.Message);
        }
    }
}
