/*
 * Request with only an IOutputPort for a ClientType sequence, the same shape as the advanced list
 * request.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ClientTypeUseCases.Requests;

public record ClientTypeSimpleListInputPort(IOutputPort<IEnumerable<ClientType>> OutputPort) : IRequest;
