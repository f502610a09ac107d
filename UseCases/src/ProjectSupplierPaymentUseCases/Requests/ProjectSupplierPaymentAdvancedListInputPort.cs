/*
 * MediatR request with no response type: it pairs a supplier legal document id with an output port
 * typed to ProjectSupplierLegalDocument, so results go through the port.
 */
using UseCases._Common.Ports;
using MediatR;
using BELROREN.Domain.POCOEntities.Project;

namespace UseCases.ProjectSupplierPaymentUseCases.Requests;

public record ProjectSupplierPaymentAdvancedListInputPort(int SupplierLegalDocumentId, IOutputPort<ProjectSupplierLegalDocument> OutputPort) : IRequest;
