/*
 * Request to reject one client document with notes, naming the logged user.
 */
using MediatR;

namespace UseCases.ClientDocumentUseCases.Requests;

public record ClientDocumentRejectInputPort(int ClientDocumentId, string Notes, int LoggedUserId) : IRequest;
