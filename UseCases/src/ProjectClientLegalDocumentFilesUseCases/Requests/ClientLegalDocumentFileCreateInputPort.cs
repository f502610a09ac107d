/*
 * File creation request for one client legal document; Send returns no value.
 */
using MediatR;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;

public record ClientLegalDocumentFileCreateInputPort(ClientLegalDocumentFileDto DocumentFile, int ClientLegalDocumentId, int LoggedUserId) : IRequest;
