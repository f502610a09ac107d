/*
 * MediatR notification carrying a rejected supplier legal document and the updater's name.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentRejectedEvent(ProjectSupplierLegalDocument SupplierLegalDocument, string UpdatedBy) : INotification;
}
