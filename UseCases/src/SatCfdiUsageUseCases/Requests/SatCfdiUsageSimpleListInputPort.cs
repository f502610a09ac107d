/*
 * MediatR request carrying a port meant to receive SatCfdiUsage entities.
 */
using System.Collections.Generic;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SatCfdiUsageUseCases.Requests
{
    /// <summary>
    /// Plain IRequest yields no value, so any listing travels back through OutputPort.
    /// </summary>
    public record SatCfdiUsageSimpleListInputPort(IOutputPort<IEnumerable<SatCfdiUsage>> OutputPort) : IRequest;
}
