/*
 * MediatR notification for one deleted man-hours record, with the deleting employee passed as an
 * entity.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;

namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursDeletedEvent(BELROREN.Domain.POCOEntities.ManHours.ManHours ManHours, BELROREN.Domain.POCOEntities.HumanResources.Employee DeletedBy) : INotification;
