/*
 * MediatR request carrying a supplier id and user id; with no port, it returns no data.
 */
using MediatR;

namespace UseCases.SupplierUseCases.Requests;
public record SupplierDeleteInputPort(int SupplierId, int LoggedUserId) : IRequest;
