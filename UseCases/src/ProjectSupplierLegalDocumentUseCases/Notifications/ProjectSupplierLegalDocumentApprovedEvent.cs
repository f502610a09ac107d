/*
 * MediatR notification carrying an approved supplier legal document and the approver's name.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentApprovedEvent(ProjectSupplierLegalDocument SupplierLegalDocument, string ApprovedBy) : INotification;
}
