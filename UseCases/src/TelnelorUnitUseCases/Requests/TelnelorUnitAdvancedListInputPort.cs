/*
 * MediatR request holding only an output port for a TelnelorUnit sequence, with no filter fields.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorUnitUseCases.Requests;

public record TelnelorUnitAdvancedListInputPort(IOutputPort<IEnumerable<TelnelorUnit>> OutputPort) : IRequest;
