/*
 * MediatR request whose only payload is a port for SupplierCategory items.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierCategoryUseCases.Requests
{
    /// <summary>
    /// As a positional record, OutputPort is init-only and set through the constructor.
    /// </summary>
    public record SupplierCategorySimpleListInputPort(IOutputPort<IEnumerable<SupplierCategory>> OutputPort) : IRequest;
}
