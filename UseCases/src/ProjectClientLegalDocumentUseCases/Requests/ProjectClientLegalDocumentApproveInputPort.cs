/*
 * MediatR request carrying a client legal document id and the logged user id, with no response
 * value.
 */
using MediatR;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocumentApproveInputPort(int ClientLegalDocumentId, int LoggedUserId) : IRequest;
