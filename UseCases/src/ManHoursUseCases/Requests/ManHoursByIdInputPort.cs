/*
 * MediatR request for a single man hours entry by id, answered through the given output port.
 */
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursByIdInputPort(int ManHoursId, IOutputPort<ManHours> OutputPort) : IRequest;
