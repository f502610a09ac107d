/*
 * Names the deregister type by Id and the acting user; returns no value.
 */
using MediatR;

namespace UseCases.DeregisterTypeUseCases.Requests;

public record DeregisterTypeDeleteInputPort(int Id, int LoggedUserId) : IRequest;
