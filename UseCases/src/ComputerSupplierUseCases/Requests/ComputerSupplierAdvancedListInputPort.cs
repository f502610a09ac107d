/*
 * MediatR request with no filter fields, carrying only an output port typed for an enumerable of
 * ComputerSupplier.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;

using MediatR;

using System.Collections.Generic;

using UseCases._Common.Ports;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierAdvancedListInputPort
(
    IOutputPort<IEnumerable<ComputerSupplier>> OutputPort
) : IRequest;
