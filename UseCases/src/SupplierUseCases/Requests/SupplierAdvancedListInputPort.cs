/*
 * MediatR request that returns nothing; it carries the port that receives a supplier sequence.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases;
using UseCases._Common.Ports;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierAdvancedListInputPort(IOutputPort<IEnumerable<Supplier>> OutputPort) : IRequest;
