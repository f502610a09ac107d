/*
 * MediatR request keyed by a byte CategoryId, so ids span 0–255, returning Suppliers through its
 * port.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ReportUseCases.Requests
{
    public record ReportSupplierListInputPort(byte CategoryId, IOutputPort<IEnumerable<Supplier>> OutputPort) : IRequest;
}
