/*
 * Asks for the files of one client legal document, delivered through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientLegalDocumentFilesUseCases.Requests;

public record ClientLegalDocumentFileAdvancedListInputPort(int ClientLegalDocumentId, IOutputPort<IEnumerable<ClientLegalDocumentFile>> OutputPort) : IRequest;
