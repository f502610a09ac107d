/*
 * MediatR request with no response value, carrying an output port for IVARate items, shaped like
 * the advanced list request.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.IVARateUseCases.Requests;

public record IVARateSimpleListInputPort(IOutputPort<IEnumerable<IVARate>> OutputPort) : IRequest;
