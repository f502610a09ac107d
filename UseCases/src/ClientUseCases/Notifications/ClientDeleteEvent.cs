/*
 * Notification carrying a Client and the name of whoever deleted it.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientUseCases.Notifications;

public record ClientDeleteEvent(Client Client, string DeletedBy) : INotification;
