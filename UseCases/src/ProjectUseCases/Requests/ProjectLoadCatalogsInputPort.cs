/*
 * MediatR request needing only the user id; a ProjectCatalogs result goes to OutputPort.
 */
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectLoadCatalogsInputPort(int LoggedUserId, IOutputPort<ProjectCatalogs> OutputPort) : IRequest;
