/*
 * MediatR request with creation data, the logged-in user's id and a Supplier-typed output port.
 */
using BELROREN.Domain.POCOEntities.Supplier;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.Supplier;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierCreateInputPort(SupplierCreateData Supplier, int LoggedUserId, IOutputPort<Supplier> OutputPort) : IRequest;
