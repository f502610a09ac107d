/*
 * Records one audit entry when a project–supplier relation is deleted: the summary names the
 * supplier and project, the payload is the relation serialized to JSON, and RegisteredBy comes
 * from the event's DeletedBy value.
 */
using MediatR;
using UseCases.ProjectSupplierUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using BELROREN.Domain.Enums;
using System.Text.Json;

namespace UseCases.ProjectSupplierUseCases.NotificationHandlers
{
    public class ProjectSupplierDeleteLogEventHandler : INotificationHandler<ProjectSupplierDeletedEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierDeleteLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(
            ProjectSupplierDeletedEvent notification,
            CancellationToken cancellationToken)
        {
            // The notification's relation must have Supplier and Project populated, since both
            // names are read for the summary; the JSON snapshot keeps the deleted relation's data
            // in the log.
            var registro = new LogEvent
            {
                EntityType = EntityTypeEnum.ProjectSupplier,
                EntityId = notification.ProjectSupplier.Id,
                EventSummary = $"Se ha eliminado la relación entre el proveedor {notification.ProjectSupplier.Supplier.Name}" +
                $" y el proyecto {notification.ProjectSupplier.Project.ProjectName}",
                EventType = EventTypeEnum.Deleted,
                PayloadJson = JsonSerializer.Serialize(notification.ProjectSupplier),
                RegisteredBy = notification.DeletedBy
            };
            await _logService.Save(registro);
        }
    }
}
