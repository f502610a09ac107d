/*
 * MediatR request with no response, bundling new payment data, the supplier legal document id and
 * the logged-in user's id.
 */
using MediatR;
using UseCasesDTOs.ProjectSupplierPayment;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentCreateInputPort(ProjectSupplierPaymentCreateData SupplierPayment, int SupplierLegalDocumentId, int LoggedUserId) : IRequest;
