/*
 * Request of the same shape as the others, here for SatPaymentType entities.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SatPaymentTypeUseCases.Requests
{
    /// <summary>
    /// Record value equality compares just the single carried port.
    /// </summary>
    public record SatPaymentTypeSimpleListInputPort(IOutputPort<IEnumerable<SatPaymentType>> OutputPort) : IRequest;
}
