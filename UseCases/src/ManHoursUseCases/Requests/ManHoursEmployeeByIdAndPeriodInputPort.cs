/*
 * Asks for one employee's man-hours within a period; IRequest has no response type, so the
 * ManHoursEmployee result comes back through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursEmployeeByIdAndPeriodInputPort(int EmployeeId, int PeriodId, IOutputPort<ManHoursEmployee> OutputPort) : IRequest;
