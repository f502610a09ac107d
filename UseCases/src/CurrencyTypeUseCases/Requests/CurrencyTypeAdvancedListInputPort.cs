/*
 * MediatR request listing currency types; IRequest returns nothing, so results arrive via
 * OutputPort.
 */
using System.Collections.Generic;
using UseCases._Common.Ports; using BELROREN.Domain.POCOEntities.CatalogEntities; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeAdvancedListInputPort(IOutputPort<IEnumerable<CurrencyType>> OutputPort) : IRequest;
