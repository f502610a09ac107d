/*
 * Notification carrying a Client and the name of whoever activated it.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientUseCases.Notifications;

public record ClientSetActiveEvent(Client Client, string ActivatedBy) : INotification;
