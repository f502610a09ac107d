/*
 * MediatR request pairing a supplier id with the port that receives one supplier.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases;
using UseCases._Common.Ports;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierByIdInputPort(int SupplierId, IOutputPort<Supplier> OutputPort) : IRequest;
