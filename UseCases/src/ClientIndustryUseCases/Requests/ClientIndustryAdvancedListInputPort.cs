/*
 * Request for the advanced list of client industries, delivered through the given output port.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ClientIndustryUseCases.Requests;

public record ClientIndustryAdvancedListInputPort(IOutputPort<IEnumerable<ClientIndustry>> OutputPort) : IRequest;
