/*
 * MediatR notification listing man-hours employee entries that were assigned automatically, plus
 * who made the update.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursAutomaticAssignEvent(IEnumerable<ManHoursEmployee> ManHoursEmployeeList, string UpdatedBy) : INotification;
