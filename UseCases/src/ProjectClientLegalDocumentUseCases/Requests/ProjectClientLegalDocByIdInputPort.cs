/*
 * MediatR request naming one client legal document by id, with the output port that receives it.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectClientLegalDocumentUseCases.Requests;

public record ProjectClientLegalDocByIdInputPort(int ClientLegalDocId, IOutputPort<ProjectClientLegalDocument> OutputPort) : IRequest;
