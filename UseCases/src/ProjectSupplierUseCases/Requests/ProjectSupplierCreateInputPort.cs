/*
 * MediatR request with no result; here the signed-in user id comes first.
 */
using MediatR;
using UseCasesDTOs.ProjectSupplier;

namespace UseCases.ProjectSupplierUseCases.Requests;

public record ProjectSupplierCreateInputPort(int LoggedUserId, ProjectSupplierCreateData ProjectSupplierData) : IRequest;
