/*
 * Notification carrying a Client and the name of whoever inactivated it.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientUseCases.Notifications;

public record ClientSetInactiveEvent(Client Client, string InactivatedBy) : INotification;
