/*
 * Asks for the ManHoursEmployee entries of a period, also passing the logged user's id; the
 * sequence comes back through OutputPort.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursEmployeeListInputPort(int PeriodId, int LoggedUserId, IOutputPort<IEnumerable<ManHoursEmployee>> OutputPort) : IRequest;
