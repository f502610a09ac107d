/*
 * Create data and the acting user's id; without an OutputPort, the caller gets nothing back.
 */
using MediatR;
using UseCasesDTOs.ProjectClientLegalDocument;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocumentCreateInputPort(ProjectClientLegalDocumentCreateData ProjectClientLegalDocumentData, int LoggedUserId) : IRequest;
