/*
 * Carries no filter values, only the port that receives the deregister types.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.DeregisterTypeUseCases.Requests;

public record DeregisterTypeAdvancedListInputPort(IOutputPort<IEnumerable<DeregisterType>> OutputPort) : IRequest;
