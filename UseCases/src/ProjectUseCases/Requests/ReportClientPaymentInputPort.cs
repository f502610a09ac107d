/*
 * Asks for one project's client payment report, which is delivered through OutputPort as a
 * Project.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectUseCases.Requests;

public record ReportClientPaymentInputPort(int ProjectId, IOutputPort<Project> OutputPort) : IRequest;
