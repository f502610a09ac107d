/*
 * Approves a whole man-hours period in one request. Handle loads the logged-in user with their
 * main and extra profiles and rejects the call unless one of those profiles has an accepted short
 * name. It then loads the period with each employee's extension data and each hour's project.
 * Every hour must already be at or past the leader-approved status; each is then moved to the
 * final approved status and stamped with descriptive values from its employee and project. The
 * period is marked closed and saved, and only after that is a notification published carrying the
 * approved hours.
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
    public class ManHoursApproveByNorvatecInteractor : AsyncRequestHandler<ManHoursApproveByNorvatecInputPort>
    {
        /// <summary>
        /// The repository loads and updates entities, the unit of work commits them, and the
        /// mediator publishes the completion event; all three are supplied through the constructor.
        /// </summary>
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ManHoursApproveByNorvatecInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursApproveByNorvatecInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Deleted users are filtered out, so a deleted account yields null and is rejected
                // below. The two include specifications load the main profile and each extra
                // profile's Profile, which the role check reads.
                var user = await _repository
                    .SingleOrDefault<User>(p =>
                        p.Id == request.LoggedUserId
                        && p.Status != GeneralStatusEnum.Deleted,
                        new IncludeSpecificationBase<User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes =
                            {
                                e => (e as Employee).Profile
                            }
                        },
                        new IncludeSpecificationBase<User>
                        {
                            Include = p => p.Employee,
                            ThenIncludes =
                            {
                                e => (e as Employee).ExtraProfiles,
                                p => (p as EmployeeExtraProfile).Profile
                            }
                        });
                if (user is null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                // The role list holds the main profile's short name followed by one entry per
                // extra profile. For example, a main profile "Admin" with extra profiles "A" and
                // "B" gives ["Admin", "A", "B"].
                var userRoles = new List<string> { user.Employee.Profile.ShortName };
                userRoles.AddRange(user.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));
                // The request is rejected only when no entry matches either accepted name.
                // ["Admin", "A", "B"] passes because of its first entry, while ["A", "B"] throws.
                if (userRoles.All(r => r is not ("NORVATEC_Admin_Manager" or "Admin")))
                {
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");
                }

                // Each include path starts from the period's employees. Four reach lookups on the
                // employee extension (unit, job title, currency type and business unit) that the
                // copy loop reads. Two reach each hour's project, its business unit and its staff.
                var manHoursPeriod = await _repository
                    .SingleOrDefault<ManHoursPeriod>(p =>
                        p.Id == request.PeriodId,
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).Employee,
                                e => (e as Employee).EmployeeExtension,
                                e => (e as EmployeeExtension).TelnelorUnit

                            }
                        },
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).Employee,
                                e => (e as Employee).EmployeeExtension,
                                e => (e as EmployeeExtension).EmployeeJobTitle
                            }
                        },
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).Employee,
                                e => (e as Employee).EmployeeExtension,
                                e => (e as EmployeeExtension).CurrencyType
                            }

                        },
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).Employee,
                                e => (e as Employee).EmployeeExtension,
                                e => (e as EmployeeExtension).BusinessUnit
                            }
                        },
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).ManHours,
                                h => (h as ManHours).Project,
                                p => (p as Project).TelnelorBusinessUnit
                            }
                        },
                        new IncludeSpecificationBase<ManHoursPeriod>
                        {
                            Include = p => p.Employees,
                            ThenIncludes =
                            {
                                e => (e as ManHoursEmployee).ManHours,
                                h => (h as ManHours).Project,
                                p => (p as Project).StaffList,
                                p => (p as ProjectStaff).Employee
                            }
                        });

                // This check depends on the numeric order of the status enum. One hour anywhere in
                // the period with a lower status blocks the whole approval. A period with no
                // employees, or with no hours, passes and is still closed.
                if (manHoursPeriod.Employees.Any(employee => employee.ManHours.Any(p => p.Status < ManHoursEnum.ApprovedByManHoursLeader)))
                {
                    throw new GeneralException("Existen registros con status que no permiten la acción");
                }
                // Gathers every hour updated in the loop so the published event receives all of
                // them in one list.
                var manHours = new List<ManHours>();
                foreach (var employee in manHoursPeriod.Employees)
                {
                    // Copies the employee's current business unit, job title, status description,
                    // RH id, currency and scheme onto the period's employee row. The closed period
                    // then keeps these values as they stood at approval time.
                    employee.EmployeeBusinessUnitId = employee.Employee.EmployeeExtension.BusinessUnitId;
                    employee.EmployeeBusinessUnitName = employee.Employee.EmployeeExtension.BusinessUnit.Description;
                    employee.EmployeeJobTitle = employee.Employee.EmployeeExtension.EmployeeJobTitle.Description;
                    employee.EmployeeStatus = employee.Employee.Status.GetDescription();
                    employee.RhId = employee.Employee.EmployeeExtension.IdRH;
                    employee.CurrencyType = employee.Employee.EmployeeExtension.CurrencyType.ShortDescription;
                    employee.Scheme = employee.Employee.EmployeeExtension.TelnelorUnit.ShortName;
                    foreach (var hour in employee.ManHours)
                    {
                        // Every hour in the period gets the final approved status, whether it was
                        // at the leader-approved status or already past it.
                        hour.Status = ManHoursEnum.ApprovedByNorvatec;

                        // Project details are copied onto the hour as text: the business unit
                        // description, the project status description and the full names of its
                        // director, subdirector and PM leader.
                        hour.BusinessUnit = hour.Project.TelnelorBusinessUnit.Description;
                        hour.ProjectStatus = hour.Project.EntityStatus.GetDescription();
                        hour.Director = hour.Project.Director.Employee.FullName;
                        hour.SubDirector = hour.Project.SubDirector.Employee.FullName;
                        hour.PmLeader = hour.Project.PmLeader.Employee.FullName;

                        manHours.Add(hour);
                    }
                }

                // Closing the period and setting the review step to 5 happen together with the
                // hour updates, so all of them are committed in the single save below.
                manHoursPeriod.Closed = true;
                manHoursPeriod.ReviewStep = 5;
                _repository.Update(manHoursPeriod);
                // The save comes before the publish, so the event goes out only when the approval
                // has been persisted. If the save throws, nothing is published.
                await _unitOfWork.SaveChangesAsync();

                // The event carries the approved hours, the approving user's full name and the
                // period value.
                await _mediator.Publish(new ManHoursApproveByNorvatecEvent(manHours, user.Employee.FullName, manHoursPeriod.Period), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception raised in the try block is rethrown as a new GeneralException
                // with a generic message and the original message as its second argument. This
                // includes the validation errors above.
                throw new GeneralException("Error al aprobar el registro de HH", ex.Message);
            }
        }
    }
}
