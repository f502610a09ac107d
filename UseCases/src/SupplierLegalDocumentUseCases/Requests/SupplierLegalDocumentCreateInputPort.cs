using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.SupplierLegalDocument;

namespace UseCases.SupplierLegalDocumentUseCases.Requests;

/// <summary>
/// The handler writes the created document into OutputPort.
/// </summary>
public record SupplierLegalDocumentCreateInputPort
(
    SupplierLegalDocumentCreateData CreateData,
    int LoggedUserId,
    IOutputPort<SupplierLegalDocument> OutputPort
) : IRequest;
