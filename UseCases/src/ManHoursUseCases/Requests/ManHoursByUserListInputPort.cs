/*
 * MediatR request listing the logged user's own man hours for a period, with results written to
 * the output port.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursByUserListInputPort(int LoggedUserId, int ManHoursPeriodId, IOutputPort<IEnumerable<ManHours>> OutputPort)
    : IRequest;
