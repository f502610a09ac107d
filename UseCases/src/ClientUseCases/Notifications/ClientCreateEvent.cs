/*
 * Notification carrying the creator's name first and then the Client, the reverse of the sibling
 * client events.
 */
using BELROREN.Domain.POCOEntities.Client;
using MediatR;

namespace UseCases.ClientUseCases.Notifications;

public record ClientCreateEvent(string CreatedBy, Client Client) : INotification;
