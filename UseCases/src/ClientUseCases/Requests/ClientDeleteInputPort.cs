/*
 * Request with no response value, carrying a client id and the acting user's id.
 */
using MediatR;

namespace UseCases.ClientUseCases.Requests;

public record ClientDeleteInputPort(int ClientId, int LoggedUserId) : IRequest;
