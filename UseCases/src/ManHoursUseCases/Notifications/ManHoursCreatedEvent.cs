/*
 * MediatR notification for one newly created man-hours record, with its creator passed as a full
 * employee entity.
 */
using BELROREN.Domain.POCOEntities.HumanResources;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;


namespace UseCases.ManHoursUseCases.Notifications;

public record ManHoursCreatedEvent(BELROREN.Domain.POCOEntities.ManHours.ManHours ManHours, Employee CreatedBy) : INotification;
