/*
 * Records one audit entry when a project–supplier relation is updated: the summary names the
 * supplier and project, the payload is the relation serialized to JSON, and RegisteredBy comes
 * from the event's UpdatedBy value.
 */
using MediatR;
using UseCases.ProjectSupplierUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using BELROREN.Domain.Enums;
using System.Text.Json;

namespace UseCases.ProjectSupplierUseCases.NotificationHandlers
{
    public class ProjectSupplierUpdateLogEventHandler : INotificationHandler<ProjectSupplierUpdateEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierUpdateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(
            ProjectSupplierUpdateEvent notification,
            CancellationToken cancellationToken)
        {
            // Unlike the creation handler, only the relation itself gets an entry; no separate
            // entries are written for its legal documents or payments, and Supplier and Project
            // must be populated for the summary.
            var registro = new LogEvent
            {
                EntityType = EntityTypeEnum.ProjectSupplier,
                EntityId = notification.ProjectSupplier.Id,
                EventSummary = $"Se ha actualizado la relación entre el proveedor {notification.ProjectSupplier.Supplier.Name}" +
                $" y el proyecto {notification.ProjectSupplier.Project.ProjectName}",
                EventType = EventTypeEnum.Updated,
                PayloadJson = JsonSerializer.Serialize(notification.ProjectSupplier),
                RegisteredBy = notification.UpdatedBy
            };
            await _logService.Save(registro);
        }
    }
}
