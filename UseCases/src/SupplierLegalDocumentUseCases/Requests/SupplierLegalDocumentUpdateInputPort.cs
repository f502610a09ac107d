/*
 * MediatR request pairing the update data with LoggedUserId; it has no output port.
 */
using MediatR;
using UseCasesDTOs.SupplierLegalDocument;

namespace UseCases.SupplierLegalDocumentUseCases.Requests;

public record SupplierLegalDocumentUpdateInputPort
(
    SupplierLegalDocumentUpdateData UpdateData,
    int LoggedUserId
) : IRequest;
