/*
 * MediatR request handing a port for SupplierDeliveryType items to whichever handler MediatR
 * resolves for it.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierDeliveryTypeUseCases.Requests
{
    /// <summary>
    /// No response type is declared, so Send signals completion only, never the list itself.
    /// </summary>
    public record SupplierDeliveryTypeSimpleListInputPort(IOutputPort<IEnumerable<SupplierDeliveryType>> OutputPort) : IRequest;
}
