/*
 * MediatR request for man hours in a period, keyed only by period id, with results pushed to the
 * output port.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursByResponsibleInputPort(int PeriodId, IOutputPort<IEnumerable<ManHours>> OutputPort) : IRequest;
