/*
 * MediatR request carrying creation data and the id of the logged-in user.
 */
using MediatR;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;
using UseCasesDTOs.ClientBusiness;

namespace UseCases.ClientBusinessUseCases.Requests
{
    /// <summary>
    /// Plain IRequest with no response type, so handlers hand the created ClientBusiness to
    /// OutputPort.
    /// </summary>
    public record ClientBusCreateInputPort(ClientBusinessCreateData ClientBusData, int LoggedUserId, IOutputPort<ClientBusiness> OutputPort) : IRequest;
}
