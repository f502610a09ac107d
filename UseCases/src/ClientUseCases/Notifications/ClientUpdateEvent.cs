/*
 * Notification carrying a Client and the name of whoever updated it.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientUseCases.Notifications;

public record ClientUpdateEvent(Client Client, string UpdatedBy) : INotification;
