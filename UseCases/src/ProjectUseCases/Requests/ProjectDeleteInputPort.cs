/*
 * MediatR request with two ids and no output port, so it hands back no result.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;
namespace UseCases.ProjectUseCases.Requests;
public record ProjectDeleteInputPort(int ProjectId, int LoggedUserId) : IRequest;
