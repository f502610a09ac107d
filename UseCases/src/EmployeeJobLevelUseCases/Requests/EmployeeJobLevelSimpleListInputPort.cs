/*
 * MediatR request with no filter fields; its only member is an output port typed for job levels.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.EmployeeJobLevelUseCases.Requests;
public record EmployeeJobLevelSimpleListInputPort
    (
        IOutputPort<IEnumerable<EmployeeJobLevel>> OutputPort
    ) : IRequest;
