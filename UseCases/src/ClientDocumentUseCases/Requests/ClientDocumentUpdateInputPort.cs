/*
 * Request to update a client document with new data, by the logged user.
 */
using MediatR;
using UseCasesDTOs.ClientDocument;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentUpdateInputPort(ClientDocumentUpdateData ClientDocument, int LoggedUserId) : IRequest;
