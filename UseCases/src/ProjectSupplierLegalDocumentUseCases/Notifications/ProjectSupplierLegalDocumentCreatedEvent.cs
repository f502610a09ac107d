/*
 * MediatR notification with the creator's name first, then the newly created supplier legal
 * document.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Notifications
{
    public record ProjectSupplierLegalDocumentCreatedEvent(string CreatedByName, ProjectSupplierLegalDocument SupplierLegalDocument) : INotification;
}
