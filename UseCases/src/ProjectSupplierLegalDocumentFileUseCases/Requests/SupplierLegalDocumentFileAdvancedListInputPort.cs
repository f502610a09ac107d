/*
 * MediatR request for the files of one supplier legal document; it has no response type, so
 * results reach the caller through the output port.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.Project;
using System.Collections.Generic;

namespace UseCases.ProjectSupplierLegalDocumentFileUseCases.Requests;

public record SupplierLegalDocumentFileAdvancedListInputPort(
    int SupplierLegalDocumentId,
    IOutputPort<IEnumerable<SupplierLegalDocumentFile>> OutputPort
) : IRequest;
