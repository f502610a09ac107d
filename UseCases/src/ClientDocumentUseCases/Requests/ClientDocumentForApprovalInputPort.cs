/*
 * Request to put one client document up for approval, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentForApprovalInputPort(int DocumentId, int LoggedUserId) : IRequest;
