/*
 * MediatR notification carrying a supplier legal document sent for approval and the updater's
 * name.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentAfterForApprovalEvent(ProjectSupplierLegalDocument SupplierLegalDocument, string UpdatedBy) : INotification;
}
