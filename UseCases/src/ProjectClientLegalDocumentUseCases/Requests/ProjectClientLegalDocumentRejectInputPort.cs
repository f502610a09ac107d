/*
 * Names the document to reject by DocumentId, and the acting user.
 */
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocumentRejectInputPort(int DocumentId, int LoggedUserId) : IRequest;
