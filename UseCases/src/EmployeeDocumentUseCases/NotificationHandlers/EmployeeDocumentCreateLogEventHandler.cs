/*
 * Writes an audit log entry when an employee document is created. MediatR passes the creation
 * event to Handle, which builds a LogEvent and saves it through the injected event log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.EmployeeDocumentUseCases.Notifications;

namespace UseCases.EmployeeDocumentUseCases.NotificationHandlers;

public class EmployeeDocumentCreateLogEventHandler : INotificationHandler<EmployeeDocumentCreateEvent>
{
    private readonly IEventLogService _logService;

    public EmployeeDocumentCreateLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(EmployeeDocumentCreateEvent notification, CancellationToken cancellationToken)
    {
        // The summary reads Document.Employee.FullName, so the event's document must carry its
        // Employee. RegisteredBy takes the event's CreatedBy value.
        var evento = new LogEvent
        {
            EntityId = notification.Document.Id,
            EntityType = EntityTypeEnum.EmployeeDocument,
            EventType = EventTypeEnum.Created,
            EventSummary = $"Se ha registrado un documento del colaborador {notification.Document.Employee.FullName}",
            PayloadJson = JsonSerializer.Serialize(notification.Document),
            RegisteredBy = notification.CreatedBy
        };
        await _logService.Save(evento);
    }
}
