/*
 * MediatR request for one user's notifications; IRequest declares no response, so results go to
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.UserNotificationUseCases.Requests;

public record UserNotificationAdvancedListByUserInputPort(
	int UserId,
	IOutputPort<IEnumerable<UserNotification>> OutputPort) : IRequest;
