/*
 * MediatR request carrying a ClientId; results go back through OutputPort as a sequence of
 * ClientBusiness entities.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;
using System.Collections.Generic;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusSimpleListByClientInputPort (
    int ClientId,
    IOutputPort<IEnumerable<ClientBusiness>> OutputPort
) : IRequest;
