/*
 * MediatR notification that carries a newly created man-hours period and the name of its creator.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursPeriodUseCases.Notifications
{
    public record ManHoursPeriodCreatedEvent(ManHoursPeriod ManHoursPeriod, string CreatedBy) : INotification;
}
