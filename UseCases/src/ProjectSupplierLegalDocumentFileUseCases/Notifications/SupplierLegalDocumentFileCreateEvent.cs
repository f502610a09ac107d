/*
 * MediatR notification pairing a SupplierLegalDocumentFile with a CreatedBy string; once
 * published, it reaches every registered notification handler.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Notifications;

public record SupplierLegalDocumentFileCreateEvent (SupplierLegalDocumentFile DocumentFile, string CreatedBy) : INotification;
