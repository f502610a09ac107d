/*
 * MediatR request asking to delete one man-hours record by id, also carrying the logged user's id.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursDeleteInputPort(int ManHoursId, int LoggedUserId) : IRequest;
