/*
 * MediatR request with no result, carrying the update data and the signed-in user id.
 */
using MediatR;
using UseCasesDTOs.ProjectSupplierPayment;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentUpdateInputPort(ProjectSupplierPaymentUpdateData SupplierPayment, int LoggedUserId) : IRequest;
