/*
 * Records one man-hours entry for an employee on a project within a period, as a MediatR request
 * handler with no return value. Handle checks its inputs in a fixed order: no existing entry for
 * the same employee, period and project; a non-deleted logged-in user; an existing period, which
 * may be closed only for users with the "Admin" profile; a non-deleted employee; and a period
 * total that stays within the period's hours. It then reuses or builds the employee's per-period
 * record, loads the project and creates the entry. It saves through the unit of work, publishes
 * ManHoursCreatedEvent and passes the entry to the request's output port.
 */
using System.Linq.Expressions;
using BELROREN.Domain._Common.Extensions;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.POCOEntities.Project;
using BELROREN.Domain.Specifications;
using MediatR;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers;

public class ManHoursCreateInteractor : AsyncRequestHandler<ManHoursCreateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ManHoursCreateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ManHoursCreateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            // An employee may hold only one entry per project per period; extra hours on the same
            // project cannot be added here as a second row.
            var hh = await _repository.Search<ManHours>(p => p.ManHoursEmployee.EmployeeId == request.ManHours.EmployeeId && p.ManHoursEmployee.ManHoursPeriodId == request.ManHours.ManHoursPeriodId && p.ProjectId == request.ManHours.ProjectId);

            if (hh.Any())
                throw new GeneralException("Ya existe un registro de horas para este proyecto");
            
            // The user is loaded with Employee and its Profile because the profile short name
            // decides below both the closed-period override and the initial status.
            var user = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted, new IncludeSpecificationBase<User>() { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } });
                
            if (user is null)
                throw new GeneralException("El usuario autenticado no es válido");

            var period = await _repository.SingleOrDefault<ManHoursPeriod>(p => p.Id == request.ManHours.ManHoursPeriodId);
                
            if (period is null)
                throw new GeneralException("El periodo no es válido");

            // A closed period rejects new hours unless the logged-in user's profile short name is
            // exactly "Admin".
            if (period.Closed && user.Employee.Profile.ShortName != "Admin")
                throw new GeneralException("El periodo se encuentra cerrado y no se puede registrar más HH");
            
            // These includes load the extension, salary, unit, job title and profile data that a
            // new ManHoursEmployee snapshot copies below.
            var employee = await _repository.SingleOrDefault(e => e.Id == request.ManHours.EmployeeId && e.Status != EmployeeStatusEnum.Deleted, new IncludeSpecificationBase<Employee>[]
            {
                new() {Include = e => e.EmployeeExtension, ThenIncludes = { e => (e as EmployeeExtension).BusinessUnit } },
                new() {Include = e => e.EmployeeExtension, ThenIncludes = { e => (e as EmployeeExtension).EmployeeJobTitle } },
                new() {Include = e => e.EmployeeExtension, ThenIncludes = { e => (e as EmployeeExtension).TelnelorUnit } },
                new() {Include = e => e.EmployeeExtension, ThenIncludes = { e => (e as EmployeeExtension).Salaries } },
                new() {Include = e => e.EmployeeExtension, ThenIncludes = { e => (e as EmployeeExtension).CurrencyType } },
                new(e => e.Profile),
                new() {Include = e => e.ExtraProfiles, ThenIncludes = { p => (p as EmployeeExtraProfile).Profile } },
            });
            
            if (employee is null)
                throw new GeneralException("El colaborador no es válido");

            var periodManHours = await _repository.Search<ManHours>(p => p.ManHoursEmployee.EmployeeId == employee.Id && p.ManHoursEmployee.ManHoursPeriodId == period.Id);
            
            // Existing hours for the whole period, across all projects, plus the new hours must
            // not exceed period.Hours. For example, with 160 period hours and 150 already logged,
            // 10 new hours is accepted (160) and 12 is rejected (162).
            if (periodManHours.Sum(t => t.Hours) + request.ManHours.Hours > period.Hours)
                throw new GeneralException("El total de horas es mayor a las horas hábiles");

            // The employee's existing record for this period is reused. Otherwise a new one is
            // built with values copied from the employee at this moment, so later changes to the
            // employee do not alter it.
            var humanResources = await _repository.SingleOrDefault<ManHoursEmployee>(p => p.EmployeeId == request.ManHours.EmployeeId && p.ManHoursPeriodId == request.ManHours.ManHoursPeriodId,
                new IncludeSpecificationBase<ManHoursEmployee>(x => x.ManHoursPeriod),
                new IncludeSpecificationBase<ManHoursEmployee>(x => x.Employee)) ?? new ManHoursEmployee()
            {
                Employee = employee,
                RhId = employee.EmployeeExtension.IdRH,
                EmployeeBusinessUnit = employee.EmployeeExtension.BusinessUnit,
                EmployeeBusinessUnitName = employee.EmployeeExtension.BusinessUnit.Description,
                EmployeeJobTitle = employee.EmployeeExtension.EmployeeJobTitle.Description,
                EmployeeStatus = employee.Status.GetDescription(),
                ManHoursPeriod = period,
                SalaryTelnelor = employee.EmployeeExtension.Salaries.DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated).SalaryTelnelor,
                SalaryNorvatec = employee.EmployeeExtension.Salaries.DefaultIfEmpty(new EmployeeSalary()).MaxBy(x => x.Updated).SalaryNorvatec,
                Scheme = employee.EmployeeExtension.TelnelorUnit.CommercialName,
                CurrencyType = employee.EmployeeExtension.CurrencyType.ShortDescription,
                CanRegisterHH = employee.HasUserAccount && (employee.Profile.ShortName == "Register_HH" || employee.ExtraProfiles.Any(p => p.Profile.ShortName == "Register_HH"))
            };

            // The project is loaded with its staff and their employees and with its business unit,
            // which the new entry reads.
            var project = await _repository.SingleOrDefault(p => p.Id == request.ManHours.ProjectId, 
                new IncludeSpecificationBase<Project>() {Include = x => x.StaffList, ThenIncludes = { x => (x as ProjectStaff).Employee }},
                new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit));
            
            if (project is null)
                throw new GeneralException("El royecto no es válido");
            
            ManHours hours = new()
            {
                Hours = request.ManHours.Hours,
                Project = project,
                ManHoursEmployee = humanResources,
                Comments = request.ManHours.Comments,
                PmLeader = project.PmLeader?.Employee?.FullName,
                SubDirector = project.SubDirector?.Employee?.FullName,
                Director = project.Director?.Employee?.FullName,
                BusinessUnit = project.TelnelorBusinessUnit.Description,
                ProjectStatus = project.EntityStatus.GetDescription(),
                Status = user.Employee.Profile.ShortName == "Admin" ? ManHoursEnum.ApprovedByNorvatec : (ManHoursEnum)request.ManHours.StatusId
            };

            await _repository.Create(hours);

            // Changes are saved before the event is published, so event handlers run only after
            // the entry is stored.
            await _unitOfWork.SaveChangesAsync();

            await _mediator.Publish(new ManHoursCreatedEvent(hours, user.Employee), cancellationToken);

            // The output port receives the created entity after saving.
            request.OutputPort.Handle(hours);
        }
        catch (Exception ex)
        {
            // Every failure, including the validation exceptions above, is rethrown as one general
            // exception carrying the original message as its second argument.
            throw new GeneralException("Error al registrar las HH del colaborador", ex.Message);
        }
    }
}
