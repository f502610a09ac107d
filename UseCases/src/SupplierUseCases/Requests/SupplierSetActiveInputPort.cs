/*
 * MediatR request with a supplier id and user id, and no output port.
 */
using MediatR;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierSetActiveInputPort(int SupplierId, int LoggedUserId) : IRequest;
