/*
 * Handled by UserSelectByIdInteractor, which writes the found User to OutputPort.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.UserUsesCases.Requests;

public record UserSelectByIdInputPort(int Id, IOutputPort<User> OutputPort) : IRequest;
