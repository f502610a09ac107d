/*
 * MediatR request with no result, naming one document and the signed-in user.
 */
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocumentApproveInputPort(int SupplierLegalDocumentId, int LoggedUserId) : IRequest;
