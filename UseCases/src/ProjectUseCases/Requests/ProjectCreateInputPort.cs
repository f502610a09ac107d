/*
 * MediatR request pairing ProjectCreateData with the acting user id; the resulting Project goes to
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.Project;
namespace UseCases.ProjectUseCases.Requests;
public record ProjectCreateInputPort(ProjectCreateData ProjectData, int LoggedUserId, IOutputPort<Project> OutputPort) : IRequest;
