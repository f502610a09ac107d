/*
 * MediatR request carrying the target id, free-text Notes and LoggedUserId; like the other
 * state-change requests here, it has no output port.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusinessRejectInputPort(
    int ClientBusinessId,
    string Notes,
    int LoggedUserId
) : IRequest;
