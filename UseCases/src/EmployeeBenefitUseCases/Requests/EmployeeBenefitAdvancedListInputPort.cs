/*
 * MediatR request with no return value; its only field is the output port that receives a sequence
 * of EmployeeBenefit entities.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;

namespace UseCases.EmployeeBenefitUseCases.Requests
{

    public record EmployeeBenefitAdvancedListInputPort(IOutputPort<IEnumerable<EmployeeBenefit>> OutputPort) : IRequest;
}
