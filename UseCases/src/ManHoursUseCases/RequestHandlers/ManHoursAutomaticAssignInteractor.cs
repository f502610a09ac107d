/*
 * Fills in hours for period employees who do not record their own, after checking the caller's
 * role and that the period is open. It loads the period with its employees and entries and picks
 * the employees still without entries. It then finds their staff rows overlapping the period's
 * month, loads those projects once, and builds one pending entry per project. All changes are
 * saved in one SaveChangesAsync before the event is published. Any failure, including the
 * validation ones, is rethrown wrapped in a GeneralException.
 */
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

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    /// <summary>
    /// Registers the hours of the period's employees who cannot record their own (CanRegisterHH
    /// false) and have none yet: the period's hours are spread over the projects where the
    /// employee is on the staff during the period's month, in proportion to each assignment's
    /// WorkingPct (evenly when all are zero). Saves, then publishes ManHoursAutomaticAssignEvent.
    /// </summary>
    public class ManHoursAutomaticAssignInteractor : AsyncRequestHandler<ManHoursAutomaticAssignInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ManHoursAutomaticAssignInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursAutomaticAssignInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Both include specifications are needed: the first loads the employee's main
                // profile, and the second loads the extra profiles with their profiles, which the
                // role check reads.
                User logged = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                    new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } });

                if (logged == null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The check passes when any main or extra profile short name is
                // Operational_Admin_HH or Admin; All returns true, and so throws, only when none
                // matches.
                if (new[] { logged.Employee.Profile.ShortName }.Concat(logged.Employee.ExtraProfiles.Select(e => e.Profile.ShortName))
                    .All(r => r != "Operational_Admin_HH" && r != "Admin"))
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");

                var period = await _repository.SingleOrDefault<ManHoursPeriod>(p => p.Id == request.PeriodId,
                    new IncludeSpecificationBase<ManHoursPeriod> { Include = p => p.Employees, ThenIncludes = { e => (e as ManHoursEmployee).ManHours } });

                if (period is null)
                    throw new GeneralException("El periodo no es válido");

                if (period.Closed)
                    throw new GeneralException("El periodo se encuentra cerrado y no se puede registrar más HH");

                // For Month 3 the window runs from the first of month 3 up to, but not including,
                // the first of month 4; AddMonths carries December into the next year.
                DateTime startDate = new DateTime(period.Year, period.Month, 1);
                DateTime endDate = startDate.AddMonths(1);

                // Employees who already have entries are left out, so a second run skips those
                // assigned by the first.
                var employees = period.Employees.Where(e => !e.CanRegisterHH && !e.ManHours.Any()).ToList();
                var employeeIds = employees.Select(e => e.EmployeeId).ToList();

                // Staff assignments that overlap the period's month.
                var staff = await _repository.Search<ProjectStaff>(s => employeeIds.Contains(s.EmployeeId)
                    && s.FromDate < endDate && s.ToDate >= startDate);

                var projectIds = staff.Select(s => s.ProjectId).Distinct().ToList();
                var projects = await _repository.Search<Project>(p => projectIds.Contains(p.Id),
                    new IncludeSpecificationBase<Project>() { Include = x => x.StaffList, ThenIncludes = { x => (x as ProjectStaff).Employee } },
                    new IncludeSpecificationBase<Project>(p => p.TelnelorBusinessUnit));

                var assigned = new List<ManHoursEmployee>();
                foreach (var employee in employees)
                {
                    // Several staff rows for the same project are merged by summing their
                    // WorkingPct, giving one entry per project.
                    var assignments = staff.Where(s => s.EmployeeId == employee.EmployeeId)
                        .GroupBy(s => s.ProjectId)
                        .Select(g => new { ProjectId = g.Key, Pct = g.Sum(s => s.WorkingPct) })
                        .ToList();
                    // Employees without any overlapping assignment get no entries and are not
                    // listed in the event.
                    if (assignments.Count == 0)
                        continue;

                    decimal totalPct = assignments.Sum(a => a.Pct);
                    foreach (var assignment in assignments)
                    {
                        var project = projects.First(p => p.Id == assignment.ProjectId);
                        // With period.Hours 160 and WorkingPct 60 and 40, the shares are 0.6 and
                        // 0.4, giving 96 and 64 hours. With three zero assignments, each share is
                        // 1/3 and each entry gets 53.33, which sums to 159.99 because each value
                        // is rounded on its own.
                        decimal share = totalPct == 0 ? 1m / assignments.Count : assignment.Pct / totalPct;
                        employee.ManHours.Add(new ManHours
                        {
                            Hours = Math.Round(period.Hours * share, 2),
                            Project = project,
                            PmLeader = project.PmLeader?.Employee?.FullName,
                            SubDirector = project.SubDirector?.Employee?.FullName,
                            Director = project.Director?.Employee?.FullName,
                            BusinessUnit = project.TelnelorBusinessUnit.Description,
                            ProjectStatus = project.EntityStatus.GetDescription(),
                            Status = ManHoursEnum.Pending
                        });
                    }
                    _repository.Update(employee);
                    assigned.Add(employee);
                }

                // The entries of every employee are saved together here, after the loop.
                await _unitOfWork.SaveChangesAsync();

                // Published only after the save; it carries just the employees that received
                // entries and the caller's full name.
                await _mediator.Publish(new ManHoursAutomaticAssignEvent(assigned, logged.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                throw new GeneralException("Error al registrar las HH de los colaboradores", e.Message);
            }
        }
    }
}
