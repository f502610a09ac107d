/*
 * Writes an audit log entry when an employee document is deleted. MediatR passes the deletion
 * event to Handle, which builds a LogEvent marked Deleted and saves it through the injected event
 * log service.
 */
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using MediatR;
using System.Text.Json;
using UseCases.EmployeeDocumentUseCases.Notifications;

namespace UseCases.EmployeeDocumentUseCases.NotificationHandlers;

public class EmployeeDocumentDeleteLogEventHandler : INotificationHandler<EmployeeDocumentDeleteEvent>
{
    private readonly IEventLogService _logService;

    public EmployeeDocumentDeleteLogEventHandler(IEventLogService logService)
    {
        _logService = logService;
    }

    public async Task Handle(EmployeeDocumentDeleteEvent notification, CancellationToken cancellationToken)
    {
        // The whole document is serialized as the payload, so the log keeps its data after the row
        // is removed. The summary needs the document's Employee to be loaded.
        var evento = new LogEvent
        {
            EntityId = notification.Document.Id,
            EntityType = EntityTypeEnum.EmployeeDocument,
            EventType = EventTypeEnum.Deleted,
            EventSummary = $"Se ha eliminado el documento {notification.Document.FileName} del colaborador {notification.Document.Employee.FullName}",
            PayloadJson = JsonSerializer.Serialize(notification.Document),
            RegisteredBy = notification.DeletedBy
        };
        await _logService.Save(evento);
    }
}
