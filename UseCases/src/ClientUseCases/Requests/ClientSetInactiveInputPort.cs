/*
 * Request carrying a client id, free-text Notes and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientUseCases.Requests;

public record ClientSetInactiveInputPort(int ClientId, string Notes, int LoggedUserId) : IRequest;
