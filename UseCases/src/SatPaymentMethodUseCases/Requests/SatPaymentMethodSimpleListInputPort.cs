/*
 * MediatR request carrying a port for a sequence of SatPaymentMethod entities.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SatPaymentMethodUseCases.Requests
{
    /// <summary>
    /// Sending this returns no data; a handler must write its result to OutputPort.
    /// </summary>
    public record SatPaymentMethodSimpleListInputPort(IOutputPort<IEnumerable<SatPaymentMethod>> OutputPort) : IRequest;
}
