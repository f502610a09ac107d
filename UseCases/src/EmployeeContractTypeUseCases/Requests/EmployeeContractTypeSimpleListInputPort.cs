/*
 * MediatR request with no filter parameters: only the output port that receives
 * EmployeeContractType items travels with it.
 */
using MediatR;
using UseCases._Common.Ports;
using BELROREN.Domain.POCOEntities.CatalogEntities;

namespace UseCases.EmployeeContractTypeUseCases.Requests;


public record EmployeeContractTypeSimpleListInputPort( IOutputPort<IEnumerable<EmployeeContractType>> OutputPort) : IRequest;
