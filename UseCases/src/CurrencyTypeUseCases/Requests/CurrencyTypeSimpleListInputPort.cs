/*
 * MediatR request with no response value, so any CurrencyType list must come back through the
 * carried OutputPort.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.CurrencyTypeUseCases.Requests;

public record CurrencyTypeSimpleListInputPort(IOutputPort<IEnumerable<CurrencyType>> OutputPort) : IRequest;
