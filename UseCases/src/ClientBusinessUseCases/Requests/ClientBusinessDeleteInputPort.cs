/*
 * MediatR request with a client business id and logged-in user id; no output port.
 */
using MediatR;

namespace UseCases.ClientBusinessUseCases.Requests
{
    public record ClientBusinessDeleteInputPort(int ClientBusinessId, int LoggedUserId) : IRequest;
}
