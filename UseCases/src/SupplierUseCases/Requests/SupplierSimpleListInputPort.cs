using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierUseCases.Requests;
/// <summary>
/// Nothing is returned from Send; the active suppliers go through OutputPort.
/// </summary>
public record SupplierSimpleListInputPort(IOutputPort<IEnumerable<Supplier>> OutputPort) : IRequest;
