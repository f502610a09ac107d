/*
 * MediatR notification that carries an updated man-hours period and the name of the updater.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursPeriodUseCases.Notifications
{
    public record ManHoursPeriodUpdatedEvent(ManHoursPeriod ManHoursPeriod, string UpdateBy) : INotification;
}
