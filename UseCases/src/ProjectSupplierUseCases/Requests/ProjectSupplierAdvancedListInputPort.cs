/*
 * MediatR request for a project's suppliers; since it returns nothing, results arrive only through
 * OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectSupplierUseCases.Requests;

public record ProjectSupplierAdvancedListInputPort(int ProjectId, IOutputPort<IEnumerable<ProjectSupplier>> OutputPort) : IRequest;
