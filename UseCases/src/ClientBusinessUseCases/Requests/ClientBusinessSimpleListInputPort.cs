/*
 * MediatR request with no filter fields; its only member is the OutputPort that receives a
 * sequence of ClientBusiness entities.
 */
using MediatR;

using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Client;
using System.Collections.Generic;

namespace UseCases.ClientBusinessUseCases.Requests;

public record ClientBusinessSimpleListInputPort(
    IOutputPort<IEnumerable<ClientBusiness>> OutputPort
) : IRequest;
