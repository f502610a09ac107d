/*
 * MediatR request with no result, naming a document file id and the logged-in user id.
 */
using MediatR;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Requests
{
    public record ClientLegalDocumentFileDeleteInputPort(int ClientLegalDocumentFileId, int LoggedUserId) : IRequest;
}
