/*
 * Notification about an updated supplier legal document, with UpdatedBy naming who changed it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierLegalDocumentUseCases.Notifications;

public record SupplierLegalDocumentUpdateEvent
(
    SupplierLegalDocument SupplierLegalDocument,
    string UpdatedBy
) : INotification;
