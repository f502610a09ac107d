/*
 * Asks to apply a ManHoursUpdateData change, carrying the logged user's id; nothing is returned.
 */
using MediatR;
using UseCasesDTOs.ManHours;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursUpdateInputPort(ManHoursUpdateData ManHours, int LoggedUserId) : IRequest;
