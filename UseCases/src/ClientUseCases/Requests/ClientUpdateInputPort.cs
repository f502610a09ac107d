/*
 * Request carrying a ClientDto and the acting user's id, with no output port.
 */
using MediatR;
using UseCasesDTOs.Client;

namespace UseCases.ClientUseCases.Requests;

public record ClientUpdateInputPort(ClientDto Client, int LoggedUserId) : IRequest;
