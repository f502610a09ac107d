/*
 * MediatR request with no result carrying the update data and the signed-in user id.
 */
using MediatR;
using UseCasesDTOs.ProjectSupplier;

namespace UseCases.ProjectSupplierUseCases.Requests;

public record ProjectSupplierUpdateInputPort(ProjectSupplierUpdateData Supplier, int LoggedUserId) : IRequest;
