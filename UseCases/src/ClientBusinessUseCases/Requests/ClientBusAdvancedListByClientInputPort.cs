/*
 * MediatR request carrying a client id; results come back through OutputPort, not the Send return
 * value.
 */
using System.Collections.Generic;
using MediatR;
using BELROREN.Domain.POCOEntities.Client;
using UseCases._Common.Ports;

namespace UseCases.ClientBusinessUseCases.Requests
{
    public record ClientBusAdvancedListByClientInputPort(int ClientId, IOutputPort<IEnumerable<ClientBusiness>> OutputPort) : IRequest;
}
