/*
 * Notification about a created supplier legal document, with CreatedBy naming who created it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierLegalDocumentUseCases.Notifications;

public record SupplierLegalDocumentCreateEvent
(
    SupplierLegalDocument SupplierLegalDocument,
    string CreatedBy
) : INotification;
