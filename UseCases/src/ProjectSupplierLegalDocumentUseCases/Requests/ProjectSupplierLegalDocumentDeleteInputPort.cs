/*
 * MediatR request with no result, carrying a document id and the signed-in user's id.
 */
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocumentDeleteInputPort(int SupplierLegalDocumentId, int LoggedUserId) : IRequest;
