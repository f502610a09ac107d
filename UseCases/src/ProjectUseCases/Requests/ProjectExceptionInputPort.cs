/*
 * MediatR request holding a project id and user id, with no port for a result.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;
namespace UseCases.ProjectUseCases.Requests;
public record ProjectExceptionInputPort(int ProjectId, int LoggedUserId) : IRequest;
