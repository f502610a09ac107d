using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

/// <summary>
/// Carries no period, unlike the operational and Norvatec approval notifications.
/// </summary>
public record ManHoursApprovePendingEvent(IEnumerable<BELROREN.Domain.POCOEntities.ManHours.ManHours> ManHours, string ApprovedBy) : INotification;
