/*
 * MediatR request with no result; it holds the document id and the signed-in user id.
 */
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocumentForApprovalInputPort(int SupplierLegalDocumentId, int LoggedUserId) : IRequest;
