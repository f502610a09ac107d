/*
 * MediatR request with no response value, pairing a byte group id (0 to 255) with an output port
 * for GeneralConfiguration items.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.GeneralConfigurationUseCases.Requests;

public record GeneralConfigurationListByGroupInputPort(byte GroupId, IOutputPort<IEnumerable<GeneralConfiguration>> OutputPort) : IRequest;
