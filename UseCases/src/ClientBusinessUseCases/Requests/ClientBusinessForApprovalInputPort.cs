/*
 * MediatR request that names a ClientBusiness by id together with LoggedUserId, and has no output
 * port.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusinessForApprovalInputPort(
    int ClientBusinessId,
    int LoggedUserId
) : IRequest;
