/*
 * Asks for one client legal document by id, delivered to OutputPort with no Send result.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientPaymentUseCases.Requests;

public record ProjectClientPaymentAdvancedListInputPort(int ClientLegalDocumentId, IOutputPort<ProjectClientLegalDocument> OutputPort) : IRequest;
