/*
 * Handles the UserCreatedEvent published through MediatR by writing an audit log entry for the new
 * user. The entry holds a summary naming the username and the employee, the creator's name, and a
 * JSON snapshot of the user with the Password property removed.
 */
using Domain.Services.Interfaces;
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.Enums;
using UseCases.UserUsesCases.Notifications;
using MediatR;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UseCases.UserUsesCases.NotificationHandlers
{
    public class UserCreateLogEventHandler : INotificationHandler<UserCreatedEvent>
    {
        private readonly IEventLogService _logService;

        public UserCreateLogEventHandler(IEventLogService logService)
        {
            this._logService = logService;
        }

        public async Task Handle(UserCreatedEvent notification, CancellationToken cancellationToken)
        {
            // Employee is dereferenced with the null-forgiving operator, so an event whose user
            // has no Employee set throws here before anything is saved.
            LogEvent logEvent = new LogEvent
            {
                EntityType = EntityTypeEnum.User,
                EntityId = notification.User.Id,
                EventSummary = $"Se ha creado el usuario {notification.User.Username} al colaborador {notification.User.Employee!.FullName}",
                EventType = EventTypeEnum.Created,
                PayloadJson = SerializeWithoutPassword(notification.User),
                RegisteredBy = notification.CreatedByName
            };

            await this._logService.Save(logEvent);
        }

        private static string SerializeWithoutPassword(User user)
        {
            // The user is serialized to a JsonNode rather than straight to a string so the
            // Password key can be removed before output; the key is looked up by the property's C#
            // name.
            JsonNode? node = JsonSerializer.SerializeToNode(user);
            if (node is JsonObject obj)
            {
                obj.Remove(nameof(User.Password));
            }
            // A null node, as from a null user, is written as the literal text null.
            return node?.ToJsonString() ?? "null";
        }
    }
}
