/*
 * MediatR request for one project by id, answered with a Project through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ProjectGeneralReportInputPort (int ProjectId, IOutputPort<Project> OutputPort) : IRequest;
