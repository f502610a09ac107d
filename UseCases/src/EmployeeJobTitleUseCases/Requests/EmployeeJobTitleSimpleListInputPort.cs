/*
 * MediatR request with no filter fields, carrying only an output port typed for job titles.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.EmployeeJobTitleUseCases.Requests;
public record EmployeeJobTitleSimpleListInputPort
    (
        IOutputPort<IEnumerable<EmployeeJobTitle>> OutputPort
    ) : IRequest;
