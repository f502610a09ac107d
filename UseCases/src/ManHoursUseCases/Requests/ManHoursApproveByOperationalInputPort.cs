/*
 * MediatR request with no result, carrying the period id and acting user's id for operational
 * approval.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursApproveByOperationalInputPort(int PeriodId, int LoggedUserId) : IRequest;
