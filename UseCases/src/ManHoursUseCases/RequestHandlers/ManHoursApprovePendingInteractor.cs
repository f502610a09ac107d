/*
 * Advances every pending man-hours entry in open periods to the next review step, on behalf of an
 * authenticated caller with an admin role. The handler first loads the caller and their profiles
 * and rejects them if they lack the role. It then loads the matching entries with their employee
 * and period and sets each status one past the period's review step. It saves the changes through
 * the unit of work and publishes an event carrying the updated entries and the caller's full name.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using MediatR;
using System.Linq.Expressions;
using UseCases.ManHoursUseCases.Notifications;
using UseCases.ManHoursUseCases.Requests;

namespace UseCases.ManHoursUseCases.RequestHandlers
{
    public class ManHoursApprovePendingInteractor : AsyncRequestHandler<ManHoursApprovePendingInputPort>
    {
        private readonly ITelnelorRepository _repository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMediator _mediator;

        public ManHoursApprovePendingInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
        {
            _repository = repository;
            _unitOfWork = unitOfWork;
            _mediator = mediator;
        }

        protected override async Task Handle(ManHoursApprovePendingInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // Loads the caller with the main profile and the extra profiles, which the role
                // check needs. Users with status Deleted are treated as not found.
                User loggedUser = await _repository.SingleOrDefault<User>(p => p.Id == request.LoggedUserId && p.Status != GeneralStatusEnum.Deleted,
                    new IncludeSpecificationBase<User>
                    {
                        Include = p => p.Employee,
                        ThenIncludes = { e => (e as Employee).Profile }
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

                if (loggedUser is null)
                    throw new GeneralException("El usuario autenticado no es válido");

                // The main profile comes first and each extra profile's short name follows, so a
                // role granted only as an extra profile still counts.
                List<string> roles = [loggedUser.Employee.Profile.ShortName];
                roles.AddRange(loggedUser.Employee.ExtraProfiles.Select(e => e.Profile.ShortName));

                // Passes if at least one collected role is exactly one of the two names; the match
                // is case-sensitive.
                if (roles.All(r => r != "Operational_Admin_HH" && r != "Admin"))
                    throw new GeneralException("El usuario autenticado no tiene los permisos para la acción");

                // Selects entries whose status is at or below the period's current step, only in
                // unclosed periods with review step below 3, and only for employees allowed to
                // register hours.
                List<ManHours> pending = await _repository.Search<ManHours>(p => p.ManHoursEmployee.ManHoursPeriod.Closed == false && p.ManHoursEmployee.CanRegisterHH &&
                    Convert.ToInt32(p.Status) <= p.ManHoursEmployee.ManHoursPeriod.ReviewStep && p.ManHoursEmployee.ManHoursPeriod.ReviewStep < 3,
                    new IncludeSpecificationBase<ManHours>
                    {
                        Include = h=>h.ManHoursEmployee,
                        ThenIncludes = { e => (e as ManHoursEmployee).ManHoursPeriod },
                    });

                // With review step 1, entries with status 0 or 1 both become 2; since the step is
                // below 3, the new status is at most 3.
                pending.ForEach(p => { p.Status = (ManHoursEnum)(byte)(p.ManHoursEmployee.ManHoursPeriod.ReviewStep + 1); });
                // Saving comes before publishing, so the event is raised only after the save
                // succeeded.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ManHoursApprovePendingEvent(pending, loggedUser.Employee.FullName), cancellationToken);
            }
            catch (Exception e)
            {
                // This also catches the permission and user exceptions above, so callers always
                // get this message with the inner message as the second argument.
                throw new GeneralException("Error al actualizar los registros", e.Message);
            }
        }
    }
}
