/*
 * Request to delete one client document by id, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentDeleteInputPort(int ClientDocumentId, int LoggedUserId) : IRequest;
