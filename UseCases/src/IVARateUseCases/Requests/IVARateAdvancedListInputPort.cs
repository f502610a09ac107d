/*
 * MediatR request with no response value, carrying an output port typed for a sequence of IVARate.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.IVARateUseCases.Requests;

public record IVARateAdvancedListInputPort(IOutputPort<IEnumerable<IVARate>> OutputPort) : IRequest;
