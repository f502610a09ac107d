/*
 * MediatR request carrying only the output port for EmployeeDocumentType items; no filtering input
 * travels with it.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.EmployeeDocumentTypeUseCases.Requests;


public record EmployeeDocumentTypeSimpleListInputPort( IOutputPort<IEnumerable<EmployeeDocumentType>> OutputPort) : IRequest;
