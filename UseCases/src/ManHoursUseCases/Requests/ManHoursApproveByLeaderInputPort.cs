/*
 * MediatR request with no result, carrying the period id and acting user's id for leader approval.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursApproveByLeaderInputPort(int PeriodId, int LoggedUserId) : IRequest;
