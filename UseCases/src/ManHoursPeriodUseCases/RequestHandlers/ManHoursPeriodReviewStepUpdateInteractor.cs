/*
 * Moves a man-hours period to the review step its registering employees' hours have reached. The
 * period is loaded with its employees and their man-hours, which are split by whether each
 * employee can register hours. When every non-approved registering entry shares one status, that
 * status becomes ReviewStep, the other hours are approved, changes are saved and an event is
 * published; otherwise nothing changes.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Notifications;
using UseCases.ManHoursPeriodUseCases.Requests;
using BELROREN.Domain.Exceptions;
using BELROREN.Domain.Interfaces;
using BELROREN.Domain.Enums;
using BELROREN.Domain.Specifications;

namespace UseCases.ManHoursPeriodUseCases.RequestHandlers;

public class ManHoursPeriodReviewStepUpdateInteractor : AsyncRequestHandler<ManHoursPeriodReviewStepUpdateInputPort>
{
    private readonly ITelnelorRepository _repository;
    private readonly IUnitOfWork _unitOfWork;
    private readonly IMediator _mediator;

    public ManHoursPeriodReviewStepUpdateInteractor(ITelnelorRepository repository, IUnitOfWork unitOfWork, IMediator mediator)
    {
        _repository = repository;
        _unitOfWork = unitOfWork;
        _mediator = mediator;
    }

    protected override async Task Handle(ManHoursPeriodReviewStepUpdateInputPort request, CancellationToken cancellationToken)
    {
        try
        {
            var period = await _repository.SingleOrDefault<ManHoursPeriod>(p => p.Id == request.ManHoursPeriodId,
                new IncludeSpecificationBase<ManHoursPeriod>
                {
                    Include = p => p.Employees,
                    ThenIncludes = { e => (e as ManHoursEmployee).ManHours }
                });

            if (period is null)
            {
                // Thrown inside the try, so the catch below rewraps it under its own message.
                throw new GeneralException("El periodo no es válido");
            }

            var registeringManHours = new List<ManHours>();
            period.Employees.Where(x => x.CanRegisterHH)
                .ToList()
                .ForEach(x => registeringManHours.AddRange(x.ManHours));

            var providedManHours = new List<ManHours>();
            period.Employees.Where(x => !x.CanRegisterHH)
                .ToList()
                .ForEach(x => providedManHours.AddRange(x.ManHours));

            // Null when there are no registering entries or all are approved, and then the period
            // is left as it is.
            byte? statusId = (byte?)registeringManHours.FirstOrDefault(p => p.Status != ManHoursEnum.Approved)?.Status;

            // For statuses {Approved, S, S}, statusId is S and the check passes; for {S, T} it
            // fails and nothing is saved.
            if (statusId.HasValue && registeringManHours.All(p => (int)p.Status == statusId || p.Status == ManHoursEnum.Approved))
            {
                _repository.Update(period);

                providedManHours.Where(p => p.Status != ManHoursEnum.Approved)
                    .ToList()
                    .ForEach(p => p.Status = ManHoursEnum.Approved);
                
                period.ReviewStep = statusId.Value;
                await _unitOfWork.SaveChangesAsync();
                // Published only after the save completes, with the period value and its new step.
                await _mediator.Publish(new ManHoursPeriodReviewStepUpdateEvent(period.Period, period.ReviewStep), cancellationToken);
            }
        }
        catch (Exception e)
        {
            throw new GeneralException("Error al actualizar el estatus del periodo", e.Message);
        }
    }
}
