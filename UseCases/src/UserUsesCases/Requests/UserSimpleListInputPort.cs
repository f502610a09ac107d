/*
 * MediatR request with only an output port for a User sequence; no filters.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.UserUsesCases.Requests;

public record UserSimpleListInputPort(IOutputPort<IEnumerable<User>> OutputPort) : IRequest;
