/*
 * MediatR request naming one issuer by TelnelorIssuerId, with an OutputPort typed for a single
 * TelnelorIssuer.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorIssuerUseCases.Requests
{
    public record TelnelorIssuerByIdInputPort(int TelnelorIssuerId, IOutputPort<TelnelorIssuer> OutputPort) : IRequest;
}
