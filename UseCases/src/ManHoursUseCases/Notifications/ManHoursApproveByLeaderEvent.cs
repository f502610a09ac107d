/*
 * Notification carrying man-hours records, their period id and the approver's name.
 */
namespace UseCases.ManHoursUseCases.Notifications;

using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

public record ManHoursApproveByLeaderEvent(
    IEnumerable<ManHours> ManHours,
    int ManHoursPeriodId,
    string ApprovedBy)
    : INotification;
