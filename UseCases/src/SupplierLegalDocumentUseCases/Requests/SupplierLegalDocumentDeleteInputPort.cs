/*
 * MediatR request carrying a document id and LoggedUserId, with no output port.
 */
using MediatR;

namespace UseCases.SupplierLegalDocumentUseCases.Requests;

public record SupplierLegalDocumentDeleteInputPort
(
    int SupplierLegalDocumentId,
    int LoggedUserId
) : IRequest;
