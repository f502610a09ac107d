/*
 * MediatR request carrying the Id to select; with no response type, a ProjectAssignment result can
 * only come back through OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectAssignmentUseCases.Requests;

public record ProjectAssignmentSelectByIdInputPort(int Id, IOutputPort<ProjectAssignment> OutputPort)
    : IRequest;
