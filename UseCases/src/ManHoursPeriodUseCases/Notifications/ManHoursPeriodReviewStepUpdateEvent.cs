/*
 * MediatR notification that pairs a period string with a review step held as a byte (0–255).
 */
using MediatR;

namespace UseCases.ManHoursPeriodUseCases.Notifications
{
    public record ManHoursPeriodReviewStepUpdateEvent(string Period, byte ReviewStep) : INotification;
}
