/*
 * Request for one project supplier legal document by id, with the result handed to the output
 * port.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectSupplierLegalDocumentUseCases.Requests;

public record ProjectSupplierLegalDocByIdInputPort(int SupplierLegalDocId, IOutputPort<ProjectSupplierLegalDocument> OutputPort) : IRequest;
