/*
 * MediatR request with the same shape as the advanced list request: its OutputPort takes an
 * enumerable of TelnelorIssuer.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    public record TelnelorIssuerSimpleListInputPort(IOutputPort<IEnumerable<TelnelorIssuer>> OutputPort) : IRequest;
}
