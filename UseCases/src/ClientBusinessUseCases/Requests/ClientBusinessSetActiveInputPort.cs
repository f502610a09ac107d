/*
 * MediatR request with the target id and LoggedUserId; unlike the inactive request, it carries no
 * Notes.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusinessSetActiveInputPort(
    int ClientBusinessId,
    int LoggedUserId
) : IRequest;
