/*
 * Reacts to each of four approval notifications by sending one review step update for each
 * distinct period touched by the approved hours. The four Handle overloads only unwrap ManHours
 * and share Sync. Sync awaits each Send in turn, so periods are updated one after another, and a
 * failure stops the remaining ones.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases.ManHoursPeriodUseCases.Requests;
using UseCases.ManHoursUseCases.Notifications;

namespace UseCases.ManHoursPeriodUseCases.NotificationHandlers;

/// <summary>
/// After each approval step, lets the review step of the periods whose hours were approved follow
/// those hours (ManHoursPeriodReviewStepUpdate).
/// </summary>
public class ManHoursPeriodReviewStepSyncEventHandler : INotificationHandler<ManHoursApproveByOperationalEvent>,
    INotificationHandler<ManHoursApprovePendingEvent>, INotificationHandler<ManHoursApproveByLeaderEvent>,
    INotificationHandler<ManHoursApproveByOperationalHHEvent>
{
    private readonly IMediator _mediator;

    public ManHoursPeriodReviewStepSyncEventHandler(IMediator mediator)
    {
        _mediator = mediator;
    }

    public Task Handle(ManHoursApproveByOperationalEvent notification, CancellationToken cancellationToken) => Sync(notification.ManHours, cancellationToken);

    public Task Handle(ManHoursApprovePendingEvent notification, CancellationToken cancellationToken) => Sync(notification.ManHours, cancellationToken);

    public Task Handle(ManHoursApproveByLeaderEvent notification, CancellationToken cancellationToken) => Sync(notification.ManHours, cancellationToken);

    public Task Handle(ManHoursApproveByOperationalHHEvent notification, CancellationToken cancellationToken) => Sync(notification.ManHours, cancellationToken);

    /// <summary>
    /// Distinct keeps one update per period even when many approved entries share it: two entries
    /// of period 7 and one of period 9 send exactly two requests. ToList fixes the ids before the
    /// first Send.
    /// </summary>
    private async Task Sync(IEnumerable<ManHours> manHours, CancellationToken cancellationToken)
    {
        // The approval interactors load each entry with its ManHoursEmployee.
        foreach (var periodId in manHours.Select(h => h.ManHoursEmployee.ManHoursPeriodId).Distinct().ToList())
            await _mediator.Send(new ManHoursPeriodReviewStepUpdateInputPort(periodId), cancellationToken);
    }
}
