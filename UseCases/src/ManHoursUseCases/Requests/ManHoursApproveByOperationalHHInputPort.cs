/*
 * MediatR request with no result, carrying the period id and acting user's id for OperationalHH
 * approval.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursApproveByOperationalHHInputPort(int PeriodId, int LoggedUserId) : IRequest;
