/*
 * MediatR request for one employee's man hours in a period; results are delivered through the
 * supplied output port, not returned.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursByEmployeeListInputPort(int EmployeeId, int ManHoursPeriodId, IOutputPort<IEnumerable<ManHours>> OutputPort)
    : IRequest;
