/*
 * Request carrying an id and an IOutputPort typed for a single ComputerSupplier result.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ComputerSupplierUseCases.Requests;

public record ComputerSupplierSelectByIdInputPort(int Id, IOutputPort<ComputerSupplier> OutputPort) : IRequest;
