/*
 * Names the document to delete and the signed-in user deleting it.
 */
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocumentDeleteInputPort(int ClientLegalDocumentId, int LoggedUserId) : IRequest;
