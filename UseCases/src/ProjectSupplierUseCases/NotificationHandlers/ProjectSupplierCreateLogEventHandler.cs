/*
 * Writes audit log entries when a project–supplier relation is created, covering the relation,
 * each of its legal documents and each payment schedule under those documents. The handler
 * flattens that tree into one list in parent-then-children order and passes it to the event log
 * service in a single Save call. Each entry records an entity type, an id, a Spanish summary built
 * from the supplier and project names, and a JSON snapshot of that entity.
 */
using MediatR;
using UseCases.ProjectSupplierUseCases.Notifications;
using BELROREN.Domain.POCOEntities;
using Domain.Services.Interfaces;
using BELROREN.Domain.Enums;
using BELROREN.Domain.POCOEntities.Project;
using System.Text.Json;

namespace UseCases.ProjectSupplierUseCases.NotificationHandlers
{
    public class ProjectSupplierCreateLogEventHandler : INotificationHandler<ProjectSupplierCreatedEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(
            ProjectSupplierCreatedEvent notification,
            CancellationToken cancellationToken)
        {
            // Entries are accumulated instead of saved one by one, so the whole creation is logged
            // through one call; with no legal documents the list holds only the relation entry.
            var registros = new List<LogEvent>();
            registros.Add(
            new LogEvent
            {
                EntityType = EntityTypeEnum.ProjectSupplier,
                EntityId = notification.ProjectSupplier.Id,
                EventSummary = $"Se ha creado la relación entre el proveedor {notification.ProjectSupplier.Supplier.Name}" +
                $" y el proyecto {notification.ProjectSupplier.Project.ProjectName}",
                EventType = EventTypeEnum.Created,
                PayloadJson = JsonSerializer.Serialize(notification.ProjectSupplier),
                RegisteredBy = notification.CreatedByName
            });

            // Each document's entry is followed directly by its payment entries; for example two
            // documents with three and zero payments give 1 + (1 + 3) + 1 = 6 entries.
            foreach (var legalDocument in notification.ProjectSupplier.LegalDocuments)
            {
                // A null folio is shown as a dash in this document's summary.
                var registro = new LogEvent
                {
                    EntityType = EntityTypeEnum.SupplierLegalDocument,
                    EntityId = legalDocument.Id,
                    EventSummary =
            $"Se ha creado el documento legal con folio {legalDocument.Folio ?? "-"} " +
            $"del proveedor {notification.ProjectSupplier.Supplier.Name} " +
            $"en el proyecto {notification.ProjectSupplier.Project.ProjectName}",
                    EventType = EventTypeEnum.Created,
                    PayloadJson = JsonSerializer.Serialize(legalDocument),
                    RegisteredBy = notification.CreatedByName
                };

                registros.Add(registro);

                // Each payment becomes a SupplierPayment entry whose summary names the supplier,
                // the project and the owning document's folio.
                registros.AddRange(
                    legalDocument.SupplierPayments.Select(p => new LogEvent
                    {
                        EntityType = EntityTypeEnum.SupplierPayment,
                        EntityId = p.Id,
                        EventSummary = $"Se ha creado una planificación de pago al proveedor " +
                        $"{notification.ProjectSupplier.Supplier.Name} " +
                        $"en el proyecto " +
                        $"{notification.ProjectSupplier.Project.ProjectName} " +
                        $"y documento {legalDocument.Folio}",
                        EventType = EventTypeEnum.Created,
                        PayloadJson = JsonSerializer.Serialize(p),
                    })
                );
            }

            await _logService.Save(registros);

        }
    }
}
