/*
 * MediatR notification carrying a deleted client legal document file and its DeletedBy string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications
{
    public record ClientLegalDocumentFileDeleteEvent(ClientLegalDocumentFile DocumentFile, string DeletedBy) : INotification;
}
