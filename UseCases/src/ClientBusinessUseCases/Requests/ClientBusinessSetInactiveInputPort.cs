/*
 * MediatR request with the target id, Notes and LoggedUserId, matching the reject request's shape
 * but declared as a separate type.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusinessSetInactiveInputPort(
    int ClientBusinessId,
    string Notes,
    int LoggedUserId
) : IRequest;
