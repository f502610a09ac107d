/*
 * Same fields as the advanced assignment list request. The separate record type is what lets
 * MediatR dispatch it to its own handler.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectAssignmentUseCases.Requests;

public record ProjectAssignmentSimpleListInputPort(IOutputPort<IEnumerable<ProjectAssignment>> OutputPort)
    : IRequest;
