/*
 * Carries the period's update data and the acting user's id; returns no value.
 */
using MediatR;
using UseCasesDTOs.ManHoursPeriod;

namespace UseCases.ManHoursPeriodUseCases.Requests;

public record ManHoursPeriodUpdateInputPort(ManHoursPeriodUpdateData ManHoursPeriod, int LoggedUserId) : IRequest;
