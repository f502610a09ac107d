/*
 * MediatR request with an id and an output port for one SupplierLegalDocument; Send returns
 * nothing.
 */
using BELROREN.Domain.POCOEntities.SupplierInvoice;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.SupplierLegalDocumentUseCases.Requests;

public record SupplierLegalDocumentByIdInputPort
(
    int SupplierLegalDocumentId,
    IOutputPort<SupplierLegalDocument> OutputPort
) : IRequest;
