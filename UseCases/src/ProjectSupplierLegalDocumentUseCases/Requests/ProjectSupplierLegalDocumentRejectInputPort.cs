/*
 * MediatR request with no result; its document id field is named DocumentId, not
 * SupplierLegalDocumentId.
 */
using MediatR;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocumentRejectInputPort(int DocumentId, int LoggedUserId) : IRequest;
