/*
 * MediatR request with no return value; the benefit id travels with the output port that receives
 * a single EmployeeBenefit.
 */
using BELROREN.Domain.POCOEntities.CatalogEntities;
using MediatR;
using UseCases._Common.Ports;
using UseCasesDTOs.EmployeeBenefit;

namespace UseCases.EmployeeBenefitUseCases.Requests
{
   public record EmployeeBenefitSelectByIdInputPort(int Id,IOutputPort<EmployeeBenefit> OutputPort) : IRequest;
}
