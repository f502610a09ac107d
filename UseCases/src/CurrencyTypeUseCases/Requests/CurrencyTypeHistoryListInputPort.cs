/*
 * MediatR request for history entries keyed by a CurrencyCode string, not a numeric Id; results
 * arrive via OutputPort.
 */
using System.Collections.Generic;
using UseCases._Common.Ports; using BELROREN.Domain.POCOEntities.CatalogEntities; using MediatR;
namespace UseCases.CurrencyTypeUseCases.Requests;
public record CurrencyTypeHistoryListInputPort(string CurrencyCode,IOutputPort<IEnumerable<CurrencyTypeHistory>> OutputPort) : IRequest;
