/*
 * Notification about a deleted supplier legal document, with DeletedBy naming who deleted it.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;

namespace UseCases.SupplierLegalDocumentUseCases.Notifications;

public record SupplierLegalDocumentDeleteEvent
(
    SupplierLegalDocument SupplierLegalDocument,
    string DeletedBy
) : INotification;
