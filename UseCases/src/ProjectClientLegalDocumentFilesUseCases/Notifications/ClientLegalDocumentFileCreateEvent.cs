/*
 * MediatR notification carrying a created client legal document file and its CreatedBy string.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Notifications
{
    public record ClientLegalDocumentFileCreateEvent(ClientLegalDocumentFile DocumentFile, string CreatedBy) : INotification;
}
