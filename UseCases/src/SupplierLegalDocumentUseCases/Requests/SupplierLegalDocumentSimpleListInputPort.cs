using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierLegalDocumentUseCases.Requests;

/// <summary>
/// Lists the documents of one supplier through OutputPort.
/// </summary>
public record SupplierLegalDocumentSimpleListInputPort
(
    int SupplierId,
    IOutputPort<IEnumerable<SupplierLegalDocument>> OutputPort
) : IRequest;
