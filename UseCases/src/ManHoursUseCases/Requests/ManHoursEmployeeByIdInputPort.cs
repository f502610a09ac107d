/*
 * Asks for one ManHoursEmployee by its own id; with no response type, the result is handed back
 * through OutputPort.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursEmployeeByIdInputPort(int ManHoursEmployeeId, IOutputPort<ManHoursEmployee> OutputPort) : IRequest;
