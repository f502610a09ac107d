/*
 * Request to approve one client document by id, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentApproveInputPort(int ClientDocumentId, int LoggedUserId) : IRequest;
