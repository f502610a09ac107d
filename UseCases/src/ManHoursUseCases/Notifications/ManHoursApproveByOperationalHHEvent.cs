/*
 * Same shape as the operational approval notification, but MediatR dispatches notifications by
 * type, so this record reaches only its own handlers.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursApproveByOperationalHHEvent(IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHours> ManHours, int ManHoursPeriodId, string ApprovedBy) : INotification;
