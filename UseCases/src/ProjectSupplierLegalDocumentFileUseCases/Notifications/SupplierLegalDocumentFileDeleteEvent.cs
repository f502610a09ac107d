/*
 * MediatR notification pairing a SupplierLegalDocumentFile with a DeletedBy string; once
 * published, it reaches every registered notification handler.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Notifications;

public record SupplierLegalDocumentFileDeleteEvent (SupplierLegalDocumentFile DocumentFile, string DeletedBy) : INotification;
