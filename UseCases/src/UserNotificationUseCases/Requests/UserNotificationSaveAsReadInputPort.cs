/*
 * MediatR request pairing a user id with a notification id; it carries no output port.
 */
using MediatR;

namespace UseCases.UserNotificationUseCases.Requests;

public record UserNotificationSaveAsReadInputPort(
	int UserId,
	int NotificationId) : IRequest;
