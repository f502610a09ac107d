/*
 * Checks an edit request against the stored period and the logged-in user's profiles, then applies
 * it. Only valid requests are saved and announced.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using BELROREN.Domain.Specifications;
using FluentValidation;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Notifications;
using UseCases.ManHoursPeriodUseCases.Requests;

namespace UseCases.ManHoursPeriodUseCases.RequestHandlers
{
    /// <summary>
    /// Updates a man-hours period's hours and due date and, for the NORVATEC_Admin_Manager profile, its
    /// percent; saves, then publishes ManHoursPeriodUpdatedEvent.
    /// </summary>
    public class ManHoursPeriodUpdateInteractor(
        ITelnelorRepository repository,
        IUnitOfWork unitOfWork,
        IMediator mediator
        ) :
        AsyncRequestHandler<ManHoursPeriodUpdateInputPort>
    {
        private readonly ITelnelorRepository _repository = repository;
        private readonly IUnitOfWork _unitOfWork = unitOfWork;
        private readonly IMediator _mediator = mediator;


        protected async override Task Handle(ManHoursPeriodUpdateInputPort request, CancellationToken cancellationToken)
        {
            try
            {
                // The lookup uses only the request period's Id, so a missing row stops the update
                // before the user is checked.
                var period = await _repository.SingleOrDefault<ManHoursPeriod>(p => p.Id ==
                    request.ManHoursPeriod.Id);

                if (period == null)
                {
                    throw new GeneralException("El registro no existe");
                }

                // Comparing with true means only a period explicitly marked closed is refused, and
                // the refusal happens before any field changes.
                if(period.Closed == true)
                {
                    throw new GeneralException("El periodo está cerrado y no puede modificarse");
                }

                // Deleted users are excluded. The two includes load the employee's main Profile
                // and each extra profile's Profile, which the role check below reads.
                var user = await _repository.SingleOrDefault<User>
                     (i => i.Id == request.LoggedUserId
                     && i.Status != GeneralStatusEnum.Deleted,
                     new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).Profile } },
                     new IncludeSpecificationBase<User> { Include = p => p.Employee, ThenIncludes = { e => (e as Employee).ExtraProfiles, p => (p as EmployeeExtraProfile).Profile } }
                     );

                if (user == null)
                {
                    throw new GeneralException("El usuario autenticado no es válido");
                }

                period.Hours = request.ManHoursPeriod.Hours;

                // Establecer la hora a 00:00:00 (oculta el tiempo)
                period.DueDate = request.ManHoursPeriod.DueDate.Date;

                // Matching is by exact ShortName on the main or any extra profile. For other users
                // the stored Percent stays unchanged, whatever the request sends.
                if (user.Employee.Profile.ShortName == "NORVATEC_Admin_Manager" ||
                    user.Employee.ExtraProfiles.Any(p => p.Profile.ShortName == "NORVATEC_Admin_Manager"))
                {
                    // Zero counts as "not specified", so an admin manager cannot set a period to
                    // zero percent here.
                    if (request.ManHoursPeriod.Percent == 0)
                    {
                        throw new GeneralException("Debe especificar el porcentaje para el reporte");
                    }
                    period.Percent = request.ManHoursPeriod.Percent;
                }

                _repository.Update(period);

                // Saving before publishing means the event is raised only after the change is
                // stored; if saving throws, no event is published.
                await _unitOfWork.SaveChangesAsync();

                await _mediator.Publish(new ManHoursPeriodUpdatedEvent(period, user.Employee.FullName), cancellationToken);
            }
            catch (Exception ex)
            {
                // Every exception, including the GeneralExceptions thrown above, is rethrown as a
                // new GeneralException with a fixed message and the original message as its second
                // argument.
                throw new GeneralException("Error al actualizar el periodo", ex.Message);
            }
        }
    }
}
