/*
 * MediatR notification for a batch of man-hours records approved at the operational step, keyed by
 * an integer period id.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursApproveByOperationalEvent(IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHours> ManHours, int ManHoursPeriodId, string ApprovedBy) : INotification;
