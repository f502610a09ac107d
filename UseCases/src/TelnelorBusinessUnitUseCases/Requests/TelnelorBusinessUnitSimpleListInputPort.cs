/*
 * MediatR request with the same shape as the advanced list request: no response type, and an
 * output port typed for a business unit collection.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record TelnelorBusinessUnitSimpleListInputPort(IOutputPort<IEnumerable<TelnelorBusinessUnit>> OutputPort) :
    IRequest;
