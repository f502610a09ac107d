/*
 * MediatR notification carrying an updated supplier legal document and the updater's name.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentUpdatedEvent(ProjectSupplierLegalDocument SupplierLegalDocument, string UpdatedBy) : INotification;
}
