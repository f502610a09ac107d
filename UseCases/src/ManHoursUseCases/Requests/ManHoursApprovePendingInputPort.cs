/*
 * MediatR request with no result, carrying only the acting user's id and no period id.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursApprovePendingInputPort(int LoggedUserId) : IRequest;
