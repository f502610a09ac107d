/*
 * MediatR request carrying ProjectSupplierId; it returns nothing, so any legal document list
 * reaches the caller only through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocumentAdvancedListInputPort(int ProjectSupplierId, IOutputPort<IEnumerable<ProjectSupplierLegalDocument>> OutputPort) : IRequest;
