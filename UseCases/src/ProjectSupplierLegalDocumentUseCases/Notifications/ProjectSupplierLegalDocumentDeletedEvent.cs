/*
 * MediatR notification carrying a deleted supplier legal document and the name of whoever deleted
 * it.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentDeletedEvent(ProjectSupplierLegalDocument SupplierLegalDocument, string DeletedBy) : INotification;
}
