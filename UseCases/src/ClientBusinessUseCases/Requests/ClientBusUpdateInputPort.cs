/*
 * MediatR request that pairs ClientBusinessUpdateData with LoggedUserId and has no output port.
 */
using UseCasesDTOs.ClientBusiness;
using MediatR;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusUpdateInputPort(
    ClientBusinessUpdateData ClientBusiness,
    int LoggedUserId
) : IRequest;
