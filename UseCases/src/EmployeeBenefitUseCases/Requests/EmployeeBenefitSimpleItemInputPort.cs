/*
 * MediatR request with only an output port for a sequence of EmployeeBenefit, the same shape as
 * the advanced list request.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeBenefit;

namespace UseCases.EmployeeBenefitUseCases.Requests
{
    public record EmployeeBenefitSimpleItemInputPort(IOutputPort<IEnumerable<EmployeeBenefit>> OutputPort) : IRequest;
}
