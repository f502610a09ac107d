/*
 * Records audit entries when a supplier legal document is created together with its planned
 * supplier payments. Handle builds one Created LogEvent for the document, then one Created
 * LogEvent for each item in SupplierPayments. It passes the whole list to the injected
 * IEventLogService in a single Save call.
 */
using BELROREN.Domain.POCOEntities;
using BELROREN.Domain.POCOEntities.Project;
using Domain.Services;
using Domain.Services.Interfaces;
using MediatR;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.NotificationHandlers
{
    public class ProjectSupplierLegalDocumentCreateLogEventHandler : INotificationHandler<Notifications.ProjectSupplierLegalDocumentCreatedEvent>
    {
        private readonly IEventLogService _logService;

        public ProjectSupplierLegalDocumentCreateLogEventHandler(IEventLogService logService)
        {
            _logService = logService;
        }

        public async Task Handle(Notifications.ProjectSupplierLegalDocumentCreatedEvent notification, CancellationToken cancellationToken)
        {

            // The document's entry goes first, so it comes before its payments in the list. Both
            // kinds of entry use CreatedByName as RegisteredBy.
            List<LogEvent> logEvents = new List<LogEvent>() {
                   new LogEvent(){
                         EntityType = BELROREN.Domain.Enums.EntityTypeEnum.SupplierLegalDocument,
                         EntityId = notification.SupplierLegalDocument.Id,
                         EventSummary = $"Se ha creado el documento legal con folio {notification.SupplierLegalDocument.Folio} del proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName}",
                         EventType = BELROREN.Domain.Enums.EventTypeEnum.Created,
                         PayloadJson = JsonSerializer.Serialize(notification.SupplierLegalDocument),
                         RegisteredBy = notification.CreatedByName
                         
                   } };

            // Each payment becomes its own entry, keyed by the payment's Id. For example, a
            // document with two payments yields three entries, and one with an empty collection
            // yields only the document's entry. A null collection makes Select throw
            // ArgumentNullException.
            ICollection<ProjectSupplierPayment> payments = notification.SupplierLegalDocument.SupplierPayments;
            logEvents.AddRange(payments.Select(p => new LogEvent()
            {
                EntityType= BELROREN.Domain.Enums.EntityTypeEnum.SupplierPayment,
                EntityId=p.Id,
                EventSummary = $"Se ha creado una planificación de pago al proveedor {notification.SupplierLegalDocument.ProjectSupplier.Supplier.Name} en el proyecto {notification.SupplierLegalDocument.ProjectSupplier.Project.ProjectName} y documento {notification.SupplierLegalDocument.Folio}",
                EventType = BELROREN.Domain.Enums.EventTypeEnum.Created,
                PayloadJson = JsonSerializer.Serialize(p),
                RegisteredBy = notification.CreatedByName
            }));

            // This uses the list overload of Save, not one call per entry.
            await _logService.Save(logEvents);
        }
    }
}
