/*
 * MediatR notification carrying a batch of approved man-hours records, the approver, and the
 * period held as a string.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursApproveByNorvatecEvent(IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHours> ManHours, string ApprovedBy, string Period) : INotification;
