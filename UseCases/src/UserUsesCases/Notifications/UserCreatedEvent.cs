/*
 * MediatR notification with the created User and the creator's name as text.
 */
using BELROREN.Domain.POCOEntities;
using MediatR;

namespace UseCases.UserUsesCases.Notifications;

public record UserCreatedEvent(User User, string CreatedByName) : INotification;
