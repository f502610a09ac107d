/*
 * MediatR request with no response type; its OutputPort is typed to receive an enumerable of
 * TelnelorIssuer.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    public record TelnelorIssuerAdvancedListInputPort(IOutputPort<IEnumerable<TelnelorIssuer>> OutputPort) : IRequest;
}
