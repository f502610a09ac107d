/*
 * MediatR request with no result, carrying the period id and acting user's id for Norvatec
 * approval.
 */
using MediatR;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursApproveByNorvatecInputPort(int PeriodId, int LoggedUserId) : IRequest;
