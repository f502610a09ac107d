/*
 * MediatR request for a ProjectAssignment list that returns nothing itself, so the caller gets any
 * list only through OutputPort.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectAssignmentUseCases.Requests;

public record ProjectAssignmentAdvancedListInputPort(IOutputPort<IEnumerable<ProjectAssignment>> OutputPort)
    : IRequest;
