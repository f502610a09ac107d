/*
 * MediatR request with no result carrying the ProjectSupplier id and the signed-in user.
 */
using MediatR;

namespace UseCases.ProjectSupplierUseCases.Requests;

public record ProjectSupplierDeleteInputPort(int ProjectSupplierId, int LoggedUserId) : IRequest;
