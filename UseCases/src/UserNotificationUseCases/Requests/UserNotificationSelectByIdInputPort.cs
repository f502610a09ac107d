/*
 * MediatR request for one notification by id and user id; the single result goes to OutputPort.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.UserNotificationUseCases.Requests;

public record UserNotificationSelectByIdInputPort(
	int UserId,
	int NotificationId,
	IOutputPort<UserNotification> OutputPort) : IRequest;
