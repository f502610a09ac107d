/*
 * MediatR request holding a period id and user id; unlike the others, it carries no output port.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursAutomaticAssignInputPort(int PeriodId, int LoggedUserId) : IRequest;
