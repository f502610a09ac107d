/*
 * MediatR request for a user's notifications, delivered as a sequence through OutputPort rather
 * than returned.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.UserNotificationUseCases.Requests;

public record UserNotificationSimpleListByUserInputPort(
	int UserId,
	IOutputPort<IEnumerable<UserNotification>> OutputPort) : IRequest;
