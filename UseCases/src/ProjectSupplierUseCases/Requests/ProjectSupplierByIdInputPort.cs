/*
 * MediatR request with no return value; the single ProjectSupplier comes back through OutputPort.
 */
using BELROREN.Domain.POCOEntities.Project;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.ProjectSupplierUseCases.Requests;

public record ProjectSupplierByIdInputPort(int ProjectSupplierId, IOutputPort<ProjectSupplier> OutputPort) : IRequest;
