/*
 * Request carrying only an IOutputPort that takes a sequence of ComputerSupplier as its result.
 */
using System.Collections.Generic;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierSimpleListInputPort(IOutputPort<IEnumerable<ComputerSupplier>> OutputPort) : IRequest;
