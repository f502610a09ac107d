/*
 * MediatR request with no response type, so any business unit list reaches the caller through the
 * carried output port.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.TelnelorBusinessUnitUseCases.Requests;

public record BusinessUnitAdvancedListInputPort(IOutputPort<IEnumerable<TelnelorBusinessUnit>> OutputPort) :
    IRequest;
