/*
 * MediatR request carrying a project id and the output port that receives that project's client
 * legal documents as a sequence.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocAdvancedListInputPort(int ProjectId, IOutputPort<IEnumerable<ProjectClientLegalDocument>> OutputPort) : IRequest;
