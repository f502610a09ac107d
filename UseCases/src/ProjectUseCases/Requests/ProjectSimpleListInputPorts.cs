/*
 * Two request shapes, one for the active and one for the approved project list; each carries only
 * the port that receives the projects.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectSimpleActiveListInputPort(IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;

public record ProjectSimpleApprovedListInputPort(IOutputPort<IEnumerable<Project>> OutputPort) : IRequest;
