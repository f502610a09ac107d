/*
 * MediatR request to create man hours from input data on behalf of the logged user, returning the
 * entity through the output port.
 */
using UseCasesDTOs.ManHours;
using BELROREN.Domain.POCOEntities.ManHours;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ManHoursUseCases.Requests;

public record ManHoursCreateInputPort(ManHoursCreateData ManHours, int LoggedUserId, IOutputPort<ManHours> OutputPort) : IRequest;
